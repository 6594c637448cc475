namespace Sedge.UI.Component
{
    /// <summary>
    /// How a <see cref="Bevel"/> draws its line.
    /// </summary>
    public enum BevelStyle
    {
        Lowered,
        Raised,
        Flat
    }
}
