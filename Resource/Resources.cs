namespace iNotepad.Resource
{
    /// <summary>
    /// Anchor of the string resources (Strings.resx, Strings.zh-Hans.resx)
    /// </summary>
    public class Strings
    {
    }

    /// <summary>
    /// Anchor of the image resources (Images.resx)
    /// </summary>
    public class Images
    {
    }
}
