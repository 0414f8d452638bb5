// Stand-in for QuestPDF, which the registry does not serve: a container records its decorations and
// its content, and renders them later into MigraDocCore, which lays out and paginates the PDF.
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent;

internal record Target(DocumentElements Elements, double Width, Cell? Cell, TextStyle Style);

internal class Container : IContainer
{
    internal double PadTop, PadBottom, PadLeft, PadRight, BorderBottom;
    internal string? Background, BorderColor;
    internal ParagraphAlignment? Alignment;
    internal double? Height;
    internal TextStyle Style = new();
    internal Action<Target>? Content;

    /// <summary>
    /// Background and the bottom border take effect only when this container is rendered as a cell
    /// of a row or table, whereas QuestPDF draws them around any container.
    /// </summary>
    internal void Render(Target target)
    {
        if (target.Cell is { } cell)
        {
            if (Background != null)
                cell.Shading.Color = ToColor(Background);
            if (BorderBottom > 0)
            {
                cell.Borders.Bottom.Width = BorderBottom;
                cell.Borders.Bottom.Color = ToColor(BorderColor ?? "#000000");
            }
        }
        Spacer(target.Elements, PadTop);
        // Left and right padding only narrow the width passed on. Just text and grids indent by
        // them, so an image is not shifted, unlike QuestPDF, where padding offsets any content.
        Content?.Invoke(target with { Width = target.Width - PadLeft - PadRight, Style = Style.Over(target.Style) });
        Spacer(target.Elements, PadBottom);
    }

    internal static Color ToColor(string hex) => new(0xFF000000 | Convert.ToUInt32(hex.TrimStart('#'), 16));

    private static void Spacer(DocumentElements elements, double height)
    {
        if (height <= 0)
            return;
        var format = elements.AddParagraph().Format;
        format.LineSpacingRule = LineSpacingRule.Exactly;
        format.LineSpacing = height;
    }

    // Lays out cells left to right in rows of the given widths; constant widths first, relative ones share the rest.
    internal void Grid(List<(float Size, bool Constant)> columns, List<Container> header, List<Container> cells)
    {
        Content = target =>
        {
            var constant = columns.Where(c => c.Constant).Sum(c => c.Size);
            var relative = columns.Where(c => !c.Constant).Sum(c => c.Size);
            var widths = columns.Select(c => c.Constant ? c.Size : (target.Width - constant) * c.Size / relative).ToArray();
            var table = target.Elements.AddTable();
            table.LeftPadding = table.RightPadding = 0;
            table.Rows.LeftIndent = PadLeft;
            foreach (var width in widths)
                table.AddColumn(width);
            AddRows(table, header, widths, target.Style, true);
            AddRows(table, cells, widths, target.Style, false);
        };
    }

    private static void AddRows(Table table, List<Container> cells, double[] widths, TextStyle style, bool heading)
    {
        for (var i = 0; i < cells.Count; i++)
        {
            var column = i % widths.Length;
            if (column == 0)
                table.AddRow().HeadingFormat = heading;
            var cell = table.Rows[table.Rows.Count - 1].Cells[column];
            cells[i].Render(new Target(cell.Elements, widths[column], cell, style));
        }
    }
}
