/*
 * Declares role and lifecycle-state enumerations for two parallel families, ShadowFax and
 * ShadowZFax, grouped by role: initiator, listener and carrier.
 */
namespace PaintableSimulator.Programs
{
    #region Shadow Initiator Traits
    /// <summary>
    /// Members take implicit values from zero in declaration order, so reordering any enum here
    /// changes the integers behind its states.
    /// </summary>
    public enum ShadowFaxPersonality
    {
        Initiator,
        Listener,
        Carrier
    }
    public enum ShadowFaxInitiatorState
    {
        brandNew,
        enlightment,
        brightness,
        sending,
        waiting,
        killing,
        dead
    }
    /// <summary>
    /// Same members as ShadowFaxPersonality but a separate type; converting between the two needs
    /// an explicit cast through the underlying integer.
    /// </summary>
    public enum ShadowZFaxPersonality
    {
        Initiator,
        Listener,
        Carrier
    }
    public enum ShadowZFaxInitiatorState
    {
        brandNew,
        enlightment,
        brightness,
        sending,
        waiting,
        killing,
        dead
    }
    public enum GradientType
    {
        First,
        Second,
        Third
    }
    #endregion
    #region Shadow Listener Traits
    public enum ShadowFaxListenerState
    {
        brandNew,
        enlightment,
        brightness,
        waiting,
        answering,
        dieing
    }
    public enum ShadowZFaxListenerState
    {
        brandNew,
        enlightment,
        brightness,
        waiting,
        answering,
        dieing
    }
    #endregion
    #region Shadow Carrier Traits
    public enum ShadowFaxCarrierState
    {
        setup,
        patchThrough,
        gone
    }
    public enum ShadowZFaxCarrierState
    {
        setup,
        patchThrough,
        gone
    }
    #endregion
}
