/*
 * Pairs a list of boolean states with the local time it was captured.
 */
using System;
using System.Collections.Generic;

namespace PaintableSimulator.GUI.Standard
{
    public class UndoDeleteList
    {
        public List<bool> listaDosadasnjihStanja;
        public DateTime vrijemePromjene = new DateTime();
        public UndoDeleteList(List<bool> lista)
        {
            // Keeps the caller's list reference itself.
            listaDosadasnjihStanja = lista;
            vrijemePromjene = DateTime.Now;
        }
    }
}
