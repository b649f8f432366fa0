/*
 * Pairs a list of SimpleComputerInfo with a list of PaintableComputerBase and stamps the pair with
 * the local time it was created.
 */
using PaintableSimulator.Engine.PaintableComputers;
using System.Collections.Generic;
using System;


namespace PaintableSimulator.Engine
{
  public class UndoDeleteList
  {
    public List<SimpleComputerInfo> listaDosadasnjihStanjaInfo;
    public List<PaintableComputerBase> listaDosadasnjihStanjaBase;
    public DateTime vrijemePromjene = new DateTime();
    /// <summary>
    /// Stores the caller's list references without copying them, so later changes by the caller
    /// show through here.
    /// </summary>
    public UndoDeleteList(List<SimpleComputerInfo> listaInfo, List<PaintableComputerBase> listaBase)
    {
      listaDosadasnjihStanjaInfo = listaInfo;
      listaDosadasnjihStanjaBase = listaBase;
      vrijemePromjene = System.DateTime.Now;
    }
  }
}
