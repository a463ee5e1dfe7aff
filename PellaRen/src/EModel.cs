namespace PellaRen
{
    /// <summary>
    /// The shapes the overlay is drawn with.
    /// </summary>
    public enum EModel
    {
        kModel_Diamond
    }
}
