// Stand-in for QuestPDF, which the registry does not serve: the descriptors that the layout lambdas fill.
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent;

internal class DocumentContainer : IDocumentContainer
{
    internal readonly List<PageDescriptor> Pages = new();
}

public class PageDescriptor
{
    internal PageSize PageSize = PageSizes.A4;
    internal float PageMargin;
    internal TextStyle Style = new();
    internal readonly Container HeaderContainer = new(), ContentContainer = new(), FooterContainer = new();

    public void Size(PageSize size) => PageSize = size;
    public void Margin(float value) => PageMargin = value;
    public void DefaultTextStyle(Func<TextStyle, TextStyle> style) => Style = style(Style);
    public IContainer Header() => HeaderContainer;
    public IContainer Content() => ContentContainer;
    public IContainer Footer() => FooterContainer;
}

public class TextSpanDescriptor
{
    internal string Text = "";
    internal bool PageNumber;
    internal TextStyle Style = new();

    public TextSpanDescriptor FontSize(float size) => With(Style.FontSize(size));
    public TextSpanDescriptor Bold() => With(Style.Bold());
    /// <summary>
    /// SemiBold gives plain bold in this stub, whereas QuestPDF sets the semibold font weight of
    /// 600.
    /// </summary>
    public TextSpanDescriptor SemiBold() => With(Style.Bold());
    public TextSpanDescriptor FontColor(string color) => With(Style.FontColor(color));

    private TextSpanDescriptor With(TextStyle style)
    {
        Style = style;
        return this;
    }
}

public class TextDescriptor
{
    internal readonly List<TextSpanDescriptor> Spans = new();

    public TextSpanDescriptor Span(string? text) => Add(new TextSpanDescriptor { Text = text ?? "" });
    public TextSpanDescriptor CurrentPageNumber() => Add(new TextSpanDescriptor { PageNumber = true });

    private TextSpanDescriptor Add(TextSpanDescriptor span)
    {
        Spans.Add(span);
        return span;
    }
}

public class ColumnDescriptor
{
    internal readonly List<Container> Items = new();

    public IContainer Item()
    {
        var item = new Container();
        Items.Add(item);
        return item;
    }
}

public class RowDescriptor : TableCellDescriptor
{
    internal readonly TableColumnsDefinitionDescriptor Definition = new();

    public IContainer RelativeItem(float size = 1)
    {
        Definition.RelativeColumn(size);
        return Cell();
    }

    public IContainer ConstantItem(float size)
    {
        Definition.ConstantColumn(size);
        return Cell();
    }
}

public class TableColumnsDefinitionDescriptor
{
    internal readonly List<(float Size, bool Constant)> Columns = new();

    public void ConstantColumn(float width) => Columns.Add((width, true));
    public void RelativeColumn(float size = 1) => Columns.Add((size, false));
}

public class TableCellDescriptor
{
    internal readonly List<Container> Cells = new();

    public IContainer Cell()
    {
        var cell = new Container();
        Cells.Add(cell);
        return cell;
    }
}

public class TableDescriptor : TableCellDescriptor
{
    internal readonly TableColumnsDefinitionDescriptor Definition = new();
    internal readonly TableCellDescriptor HeaderCells = new();

    public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> define) => define(Definition);
    public void Header(Action<TableCellDescriptor> header) => header(HeaderCells);
}
