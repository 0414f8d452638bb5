/*
 * Builds a landscape A4 PDF operation report with QuestPDF from a list of daily operation rows and
 * a date range. The constructor reformats both range dates once; QuestPDF then calls Compose,
 * which places a header, the content and a page-number footer on the page. ComposeContent first
 * sums income, expenses and profit over every row, then draws one table row per record and follows
 * it with three total lines. HeaderStyle and CellStyle are shared formatting functions applied to
 * every header cell and data cell.
 */
using LogManagementModels.Common;
using LogManagementModels.Report;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System.Globalization;
namespace LogManagementApis.Report
{
    public class OperationReportDocument : IDocument
    {
        private readonly List<OperationDailyReportModel> _operation;
        /// <summary>
        /// Both date fields start empty, but the constructor always overwrites them.
        /// </summary>
        private string _fromDate = "";
        private string _toDate = "";

        public OperationReportDocument(List<OperationDailyReportModel> operation, string fromDate, string toDate )
        {
            _operation = operation;
            // DateTime.Parse reads the input using the current culture, and the output is fixed as
            // two-digit month/two-digit day/four-digit year with slashes on any server; unparsable
            // input throws here, before any layout happens.
            _fromDate = DateTime.Parse(fromDate).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            _toDate = DateTime.Parse(toDate).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        public DocumentMetadata GetMetadata() => DocumentMetadata.Default;

        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {              
                // The landscape orientation gives the seven table columns enough width.
                page.Size(PageSizes.A4.Landscape());
                page.Margin(25);
                page.DefaultTextStyle(x => x.FontSize(10));

                // QuestPDF repeats the page header on every page, so the logo, title and date
                // range appear on each page.
                page.Header().Element(ComposeHeader);
                page.Content().Element(ComposeContent);



                // The footer renders as "Page N" with the current page number.
                page.Footer().AlignCenter().Text(x =>
                {
                    x.Span("Page ");
                    x.CurrentPageNumber();
                });
            });
        }

        private void ComposeHeader(IContainer container)
        {
            container.Row(row =>
            {
               
                // The logo path is relative, so the file is looked up against the process's
                // working directory.
                row.RelativeItem(1).Height(50).Image("Report/logo.png");

                row.RelativeItem(1).Column(col =>
                {
                    col.Item().Text("Galvora Transport Service").FontSize(22).Bold().FontColor(Colors.Blue.Darken2);
                    col.Item().Text("Operation Report").FontSize(16).SemiBold();
                    col.Item().Text($"{_fromDate} - {_toDate}");
                });

            });
        }

        private void ComposeContent(IContainer container)
        {
            // The totals are summed before layout begins, so they are ready for the summary lines
            // drawn after the table.
            double totalIncome = 0;
            double totalExpenses = 0;
            double totalProfit = 0;

            foreach (var o in _operation)
            {
                // The sums are accumulated as double; for example, incomes of 100.5 and 200 give
                // 300.5, which is later shown as 300.50.
                totalIncome += (double)o.total_income!;
                totalExpenses += (double)o.total_expenses!;
                totalProfit += (double) o.total_profit!;
            }



            container.Column(column =>
            {
                column.Item().PaddingVertical(15).Table(table =>
                {
                    table.ColumnsDefinition(columns =>
                    {
                        // The first column is a fixed 50 points wide, and the remaining width is
                        // split 2:3:2:2:2:2, so Root gets 3/13 of it and each of the other five
                        // columns gets 2/13.
                        columns.ConstantColumn(50);       // S No
                        columns.RelativeColumn(2);       // Veh no
                        columns.RelativeColumn(3);       // Root
                        columns.RelativeColumn(2);       // Log Date
                        columns.RelativeColumn(2);       // Income
                        columns.RelativeColumn(2);  // Expenses
                        columns.RelativeColumn(2);        // Profit
                   
             
                    });

                    // header
                    table.Header(header =>
                    {
                        // Header cells must follow the same order as the column definitions, and
                        // QuestPDF repeats this table header on every page the table spans.
                        header.Cell().Element(HeaderStyle).Text("ID");
                        header.Cell().Element(HeaderStyle).Text("Vehicle No");
                        header.Cell().Element(HeaderStyle).Text("Root");
                        header.Cell().Element(HeaderStyle).Text("Log Date");
                        header.Cell().Element(HeaderStyle).Text("Income");
                        header.Cell().Element(HeaderStyle).Text("Expenses");
                        header.Cell().Element(HeaderStyle).Text("Profit");
                       
                    });

                    foreach (var row in _operation)
                    {
                        // QuestPDF fills cells left to right, so each seven cells make one row;
                        // adding or dropping a cell shifts every later value into the wrong
                        // column.
                        table.Cell().Element(CellStyle).Text(row.id.ToString());
                        table.Cell().Element(CellStyle).Text(row.v_no);
                        table.Cell().Element(CellStyle).Text(row.root);
                        // log_date is turned into text and parsed back, using the current culture
                        // both times, then printed as year-month-day with hours and minutes.
                        table.Cell().Element(CellStyle).Text(DateTime.Parse(row.log_date.ToString()!).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
                        // Row amounts use the default ToString, so unlike the N2 totals they have
                        // no fixed two decimals and no group separators.
                        table.Cell().Element(CellStyle).Text(row.total_income.ToString());
                        table.Cell().Element(CellStyle).Text(row.total_expenses.ToString());
                        table.Cell().Element(CellStyle).Text(row.total_profit.ToString());
                     

                    }
                });

                // Each total line is an 80-point label followed by six relative items of weight 2;
                // only the first one holds the value, so the value takes 2/12 of the remaining
                // width and the empty items act as spacing.
                column.Item().PaddingTop(10).Row(row =>
                {
                    row.ConstantItem(80).AlignLeft().Text("Total Income : ").Bold();
                    // N2 prints two decimals with group separators from the current culture, so
                    // 1234.5 becomes 1,234.50 under an English culture.
                    row.RelativeItem(2).AlignLeft().Text($"{totalIncome:N2}").Bold();
                    row.RelativeItem(2);
                    row.RelativeItem(2);                    
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                });
                column.Item().PaddingTop(10).Row(row =>
                {
                    row.ConstantItem(80).AlignLeft().Text("Total Expenses :").Bold();
                    row.RelativeItem(2).AlignLeft().Text($"{totalExpenses:N2}").Bold();
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                });
                column.Item().PaddingTop(10).Row(row =>
                {
                    row.ConstantItem(80).AlignLeft().Text("Total Profit :").Bold();
                    row.RelativeItem(2).AlignLeft().Text($"{totalProfit:N2}").Bold();
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                   
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                    row.RelativeItem(2);
                });

            });
        }

        /// <summary>
        /// The container is returned so the caller can chain .Text onto it; the bold white default
        /// style applies to the text placed inside the blue cell.
        /// </summary>
        IContainer HeaderStyle(IContainer c) =>
            c.Background(Colors.Blue.Medium)
             .Padding(5)
             .DefaultTextStyle(x => x.Bold().FontColor(Colors.White));

        /// <summary>
        /// A light grey bottom border separates consecutive data rows, and the padding matches the
        /// header cells.
        /// </summary>
        IContainer CellStyle(IContainer c) =>
            c.BorderBottom(1)
             .BorderColor(Colors.Grey.Lighten2)
             .Padding(5);
       



    }
}
