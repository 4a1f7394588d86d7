namespace WriteThinker
{
    /// <summary>A character who speaks in the text, read from a character note (classPageVisual).</summary>
    public class CharacterInDialogClass
    {
        public enum gender { Male, Female, Other }
        public string Name;
        public string[] Alias;
        public gender Gender;
        /// <summary>The note's "Priority:" value.</summary>
        public int Tilt;
    }
}
