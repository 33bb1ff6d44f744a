namespace iNotepad.CommandPrompt
{
    /// <summary>
    /// An item of IconicListBox: its text and the index of its image in the box's ImageList
    /// </summary>
    public class IconicListItem
    {
        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private int imageIndex;
        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        public IconicListItem()
        {
            text = string.Empty;
            imageIndex = -1;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
