namespace Portal
{
    /// <summary>The train/test function pair of the compiled engine that PortalEngineWrapper uses.</summary>
    public enum PortalMode
    {
        Euclid,
        CanyonWithoutOptimization,
        Canyon,
        CanyonKNN,
        KNN
    }

    /// <summary>The classifier the program builds: the compiled MATLAB engine or the built-in nearest-centroid one.</summary>
    public enum PortalEngines
    {
        MATLAB,
        KNN
    }
}
