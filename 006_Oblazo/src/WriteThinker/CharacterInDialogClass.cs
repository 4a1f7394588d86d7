namespace WriteThinker
{
    /// <summary>
    /// A character found in a page's dialog: the name, the other names it goes by, its gender
    /// and its tilt.
    /// </summary>
    public class CharacterInDialogClass
    {
        public enum gender { Male, Female, Other }

        public string Name;
        public string[] Alias;
        public gender Gender;
        public int Tilt;
    }
}
