// Stand-in for QuestPDF, which the registry does not serve: the fluent calls on containers, and the PDF.
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using PdfSharpCore.Utils;
using QuestPDF.Infrastructure;
using SixLabors.ImageSharp.PixelFormats;

namespace QuestPDF.Fluent;

public static class ContainerExtensions
{
    public static void Page(this IDocumentContainer document, Action<PageDescriptor> page)
    {
        var descriptor = new PageDescriptor();
        page(descriptor);
        ((DocumentContainer)document).Pages.Add(descriptor);
    }

    public static void Element(this IContainer container, Action<IContainer> handler) => handler(container);
    public static IContainer Element(this IContainer container, Func<IContainer, IContainer> handler) => handler(container);

    /// <summary>
    /// Each padding call overwrites fields of this same container, so a repeated padding replaces
    /// the earlier value. In QuestPDF, each call wraps a new nested container, so paddings add up.
    /// </summary>
    public static IContainer Padding(this IContainer container, float value) => Change(container, c => c.PadTop = c.PadBottom = c.PadLeft = c.PadRight = value);
    public static IContainer PaddingVertical(this IContainer container, float value) => Change(container, c => c.PadTop = c.PadBottom = value);
    public static IContainer PaddingTop(this IContainer container, float value) => Change(container, c => c.PadTop = value);
    public static IContainer Background(this IContainer container, string color) => Change(container, c => c.Background = color);
    public static IContainer BorderBottom(this IContainer container, float width) => Change(container, c => c.BorderBottom = width);
    public static IContainer BorderColor(this IContainer container, string color) => Change(container, c => c.BorderColor = color);
    /// <summary>
    /// Alignment is read only by text here. Images, rows and tables ignore it, while QuestPDF
    /// aligns any content.
    /// </summary>
    public static IContainer AlignCenter(this IContainer container) => Change(container, c => c.Alignment = ParagraphAlignment.Center);
    public static IContainer AlignLeft(this IContainer container) => Change(container, c => c.Alignment = ParagraphAlignment.Left);
    /// <summary>
    /// Height is read only by images in this stub, where it sets the image height. Other content is
    /// not constrained, unlike QuestPDF, which fixes the height of the container.
    /// </summary>
    public static IContainer Height(this IContainer container, float value) => Change(container, c => c.Height = value);
    public static IContainer DefaultTextStyle(this IContainer container, Func<TextStyle, TextStyle> style) => Change(container, c => c.Style = style(c.Style));

    public static TextSpanDescriptor Text(this IContainer container, string? text)
    {
        TextSpanDescriptor span = null!;
        container.Text(x => span = x.Span(text));
        return span;
    }

    public static void Text(this IContainer container, Action<TextDescriptor> content)
    {
        var text = new TextDescriptor();
        content(text);
        var box = (Container)container;
        box.Content = target =>
        {
            var paragraph = target.Elements.AddParagraph();
            paragraph.Format.LeftIndent = box.PadLeft;
            paragraph.Format.RightIndent = box.PadRight;
            paragraph.Format.Alignment = box.Alignment ?? ParagraphAlignment.Left;
            foreach (var span in text.Spans)
            {
                var formatted = paragraph.AddFormattedText(span.Text);
                if (span.PageNumber)
                    formatted.AddPageField();
                var style = span.Style.Over(target.Style);
                if (style.Size is { } size)
                    formatted.Font.Size = size;
                formatted.Font.Bold = style.IsBold ?? false;
                if (style.Color != null)
                    formatted.Font.Color = Container.ToColor(style.Color);
            }
        };
    }

    public static void Image(this IContainer container, string filePath)
    {
        var box = (Container)container;
        box.Content = target =>
        {
            var image = target.Elements.AddImage(ImageSource.FromFile(Path.GetFullPath(filePath)));
            image.LockAspectRatio = true;
            if (box.Height is { } height)
                image.Height = height;
            else
                image.Width = target.Width;
        };
    }

    public static void Column(this IContainer container, Action<ColumnDescriptor> content)
    {
        var column = new ColumnDescriptor();
        content(column);
        ((Container)container).Content = target => column.Items.ForEach(item => item.Render(target with { Cell = null }));
    }

    public static void Row(this IContainer container, Action<RowDescriptor> content)
    {
        var row = new RowDescriptor();
        content(row);
        ((Container)container).Grid(row.Definition.Columns, new(), row.Cells);
    }

    public static void Table(this IContainer container, Action<TableDescriptor> content)
    {
        var table = new TableDescriptor();
        content(table);
        ((Container)container).Grid(table.Definition.Columns, table.HeaderCells.Cells, table.Cells);
    }

    /// <summary>
    /// GetMetadata is never called here, so the metadata the document returns is not written into
    /// the PDF, as it is by QuestPDF.
    /// </summary>
    public static byte[] GeneratePdf(this IDocument document)
    {
        ImageSource.ImageSourceImpl ??= new ImageSharpImageSource<Rgba32>();
        var composed = new DocumentContainer();
        document.Compose(composed);

        var pdf = NewDocument();
        foreach (var page in composed.Pages)
        {
            // MigraDoc draws the header and footer over the margins: measure them and keep the content clear of them.
            var section = AddSection(pdf, page, Measure(page, page.HeaderContainer), Measure(page, page.FooterContainer));
            page.HeaderContainer.Render(Root(section.Headers.Primary.Elements, page));
            page.ContentContainer.Render(Root(section.Elements, page));
            page.FooterContainer.Render(Root(section.Footers.Primary.Elements, page));
        }

        var renderer = new PdfDocumentRenderer(true) { Document = pdf };
        renderer.RenderDocument();
        using var stream = new MemoryStream();
        renderer.PdfDocument.Save(stream, false);
        return stream.ToArray();
    }

    private static double Measure(PageDescriptor page, Container container)
    {
        var probe = NewDocument();
        container.Render(Root(AddSection(probe, page, 0, 0).Elements, page));
        var renderer = new DocumentRenderer(probe);
        renderer.PrepareDocument();
        var areas = renderer.GetRenderInfoFromPage(1).Select(info => info.LayoutInfo.ContentArea).ToList();
        return areas.Count == 0 ? 0 : areas.Max(area => area.Y.Point + area.Height.Point) - page.PageMargin;
    }

    private static Document NewDocument()
    {
        var pdf = new Document();
        pdf.Styles[StyleNames.Normal]!.Font.Name = "DejaVu Sans";
        return pdf;
    }

    private static Section AddSection(Document pdf, PageDescriptor page, double header, double footer)
    {
        var section = pdf.AddSection();
        var setup = section.PageSetup;
        setup.PageWidth = page.PageSize.Width;
        setup.PageHeight = page.PageSize.Height;
        setup.LeftMargin = setup.RightMargin = setup.HeaderDistance = setup.FooterDistance = page.PageMargin;
        setup.TopMargin = page.PageMargin + header;
        setup.BottomMargin = page.PageMargin + footer;
        return section;
    }

    private static Target Root(DocumentElements elements, PageDescriptor page) =>
        new(elements, page.PageSize.Width - 2 * page.PageMargin, null, page.Style);

    private static IContainer Change(IContainer container, Action<Container> change)
    {
        change((Container)container);
        return container;
    }
}
