namespace Oblazo
{
    /// <summary>
    /// The note shapes page code asks for by their other versions' names.
    /// </summary>
    public static class ShapeType
    {
        public const DrawingTest.Appearance.shapetype OVAL = DrawingTest.Appearance.shapetype.Oval;
    }
}
