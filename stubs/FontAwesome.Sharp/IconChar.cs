// Stand-in for FontAwesome.Sharp (not served for net48): the icons UcSampleDocument.Designer.cs uses.
namespace FontAwesome.Sharp
{
    public enum IconChar
    {
        None,
        PenToSquare,
        TrashCan,
    }
}
