    /// <summary>
    /// Upgrade mode: Handle is manual, Atuo repeats automatically, GiveUp is stopped.
    /// </summary>
    public enum StarUp
    {
        Handle,
        Atuo,
        GiveUp
    }
