// Stand-in for FontAwesome.Sharp (not served for net48): the icon font choice the Designer file sets (Auto).
namespace FontAwesome.Sharp
{
    public enum IconFont
    {
        Auto,
    }
}
