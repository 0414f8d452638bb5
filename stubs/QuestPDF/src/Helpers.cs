// Stand-in for QuestPDF, which the registry does not serve: page sizes in points and colours as hex codes.
namespace QuestPDF.Helpers;

public class PageSize
{
    public PageSize(float width, float height)
    {
        Width = width;
        Height = height;
    }

    public float Width { get; }
    public float Height { get; }

    public PageSize Landscape() => new(Math.Max(Width, Height), Math.Min(Width, Height));
}

public static class PageSizes
{
    public static PageSize A4 => new(595.28f, 841.89f);
}

public static class Colors
{
    public const string White = "#FFFFFF";

    public static class Blue
    {
        public const string Medium = "#2196F3";
        public const string Darken2 = "#1976D2";
    }

    public static class Grey
    {
        public const string Lighten2 = "#E0E0E0";
    }
}
