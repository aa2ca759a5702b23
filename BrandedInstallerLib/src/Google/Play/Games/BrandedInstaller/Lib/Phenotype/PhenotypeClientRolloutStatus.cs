namespace Google.Play.Games.BrandedInstaller.Lib.Phenotype {
    /// <summary>
    /// Denote the rollout status of Phenotype client based on the server flags.
    /// </summary>
    public enum PhenotypeClientRolloutStatus {
        // The client is enabled and should use the server flags.
        Enabled,

        // The client is disabled and should not use the server flags.
        Disabled,

        // The client is in the control group. This is similar to disabled, but the client
        // should be recognized as in the control group for metrics experimental treatment.
        Control
    }
}
