// Stand-in for QuestPDF, which the registry does not serve: the document interfaces and the text style.
namespace QuestPDF.Infrastructure;

public interface IDocument
{
    DocumentMetadata GetMetadata();
    void Compose(IDocumentContainer container);
}

public interface IDocumentContainer { }

public interface IContainer { }

public class DocumentMetadata
{
    public static DocumentMetadata Default => new();
}

public class TextStyle
{
    internal float? Size { get; private set; }
    internal bool? IsBold { get; private set; }
    internal string? Color { get; private set; }

    public TextStyle FontSize(float size) => With(s => s.Size = size);
    public TextStyle Bold() => With(s => s.IsBold = true);
    public TextStyle FontColor(string color) => With(s => s.Color = color);

    internal TextStyle Over(TextStyle parent) => new()
    {
        Size = Size ?? parent.Size,
        IsBold = IsBold ?? parent.IsBold,
        Color = Color ?? parent.Color
    };

    private TextStyle With(Action<TextStyle> change)
    {
        var copy = Over(this);
        change(copy);
        return copy;
    }
}
