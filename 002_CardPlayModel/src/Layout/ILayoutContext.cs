namespace CardPlay.Model.Layout
{
    /// <summary>The surface that a layout is measured and arranged for, handed down to every site.</summary>
    public interface ILayoutContext
    {
    }
}
