namespace PlatformerGSM
{
    /// <summary>
    /// TRIALWORLD_END sits right after TRIALWORLD; keep the two adjacent.
    /// </summary>
    public enum WorldMapConfiguration
    {
        HUBWORLD,
        TRAININGWORLD,
        CITYWORLD,
        COUNTRYWORLD,
        RURALWORLD,
        DEMOWORLD,
        TRIALWORLD,
        TRIALWORLD_END,
    }
}
