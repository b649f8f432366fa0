using System;
using System.ComponentModel;

using PaintableSimulator.Engine.PaintableComputers;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
	/// <summary>
	/// This is the base class for all process fragments. The developer needs to
	/// inherit from this class and override the abstract methods of this class. To
	/// provide implementation details.
	/// Any process classes not inheriting from this class will be ignored by the
	/// PaintableComputerBase class.
	/// </summary>

	[Serializable()]
	[System.Diagnostics.DebuggerStepThrough]
	public abstract class ProcessFragmentBase
	{
		/// <summary>
		/// Not serialized, so a deserialized fragment has a null Api until the host assigns it
		/// again. Install, Update and the other overrides should not rely on Api until the host has
		/// set it.
		/// </summary>
		[NonSerialized]
    private IApiInterface api;

    /// <summary>
    /// The identifier for this process fragment. Make sure it is constant and
    /// unique for each process fragment.
    /// </summary>
    [Browsable(false)]
    public abstract UInt32 ProcessFragmentId {get;}

    /// <summary>
    /// Called when the host computer is able to run this process fragment. Sets the API
    /// for this process fragment. Do not override.
    /// </summary>
    [Browsable(false)]
    public IApiInterface Api
    {
      get
      {
        return api;
      }
      // The host assigns this when it can run the fragment. The reference is stored as given, with
      // no check; a fragment should read it rather than set it.
      set
      {
        api = value;
      }
    }

    /// <summary>
    /// Called whenever the host computer is power-cycled.
    /// </summary>
    public abstract void Install();

    /// <summary>
    /// Called before the host computer shuts down completely (User must have exited)
    /// </summary>
    /// <param name="remainingTimeslots">The amount of timeslots that were given to this fragment.</param>
    public abstract void Uninstall(byte remainingTimeslots);

    /// <summary>
    /// Called when the host computer grants the transfer request of this process fragment
    /// to another host.
    /// </summary>
    /// <param name="copy">Use this parameter to supply a copy of the process fragment being
    /// transfered</param>
    public abstract void TransferGranted(ref ProcessFragmentBase copy);
    /// <summary>
    /// Called when the host computer refuses the transfer request of this process fragment
    /// to another host.
    /// </summary>
    public abstract void TransferRefused();

    /// <summary>
    /// Called whenever a process gets another timeslot assigned.
    /// </summary>
    /// <param name="remainingTimeslots">Number of timeslots other processes where
    /// given after this fragment finished</param>
    public abstract void Update(byte remainingTimeslots);
	}
}
