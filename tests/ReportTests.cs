/*
 * Checks the operation report in two ways. Over HTTP the endpoint returns a PDF; through
 * ReportService, taken from the test server's service container, GetOperationReportData returns
 * the rows behind it. The first test compares a PDF for an empty range with one covering 40 log
 * sheets. The second filters three sheets by vehicle, root, approval status and end date, and
 * checks one row's fields and totals.
 */
using LogManagementServices.Report;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace LogManagement.Tests;

public class ReportTests : ApiTest
{
    public ReportTests(WebApplicationFactory<Program> factory) : base(factory) { }

    [Fact]
    public async Task Report_is_a_pdf_that_grows_with_its_rows()
    {
        var vehicle = await AddVehicle(Unique());
        // AddDays(day) starts at 1, so no sheet falls on the range's start date, and a report
        // ending on that date has no rows.
        for (var day = 1; day <= 40; day++)
            await AddLogSheet(vehicle.v_id, new DateTime(2048, 1, 1).AddDays(day));

        async Task<byte[]> Pdf(string to)
        {
            var response = await Client.GetAsync($"api/Report/GetOperationReportData?v_id={vehicle.v_id}&fromDate=2048-01-01&toDate={to}");
            Assert.Equal("application/pdf", response.Content.Headers.ContentType?.MediaType);
            return await response.Content.ReadAsByteArrayAsync();
        }

        var empty = await Pdf("2048-01-01");
        var full = await Pdf("2048-12-31");

        Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(empty, 0, 4));
        // A gap of more than 10000 bytes shows the rows are rendered into the PDF.
        Assert.True(full.Length > empty.Length + 10000);
    }

    [Fact]
    public async Task Report_data_filters_by_vehicle_root_status_and_dates_and_totals_each_row()
    {
        var first = await AddVehicle(Unique());
        var second = await AddVehicle(Unique());
        var a = await AddLogSheet(first.v_id, new DateTime(2049, 6, 1, 8, 0, 0), rootId: 1);
        var b = await AddLogSheet(second.v_id, new DateTime(2049, 6, 2, 8, 0, 0), rootId: 2);
        var c = await AddLogSheet(first.v_id, new DateTime(2049, 7, 1, 8, 0, 0), rootId: 1);
        // Approves only sheet c, so it is the one sheet with status 1.
        await Post("api/LogManagement/SaveStatusOfLogsheet", new { logsheet_no = c.logsheet_no, isApprove = 1 });

        // The scope supplies the ReportService instance and is disposed at the end of the test.
        using var scope = Factory.Services.CreateScope();
        var service = scope.ServiceProvider.GetRequiredService<ReportService>();
        // The start date is fixed. A v_id of -1 means all vehicles, and root and status may be
        // null, which returns the same rows as -1.
        async Task<int[]> Ids(int v_id, string to, int? root = null, int? status = null) =>
            (await service.GetOperationReportData(v_id, "2049-06-01", to, root, status)).Select(r => r.id).ToArray();

        Assert.Equal(new[] { a.logsheet_no, b.logsheet_no, c.logsheet_no }, await Ids(-1, "2049-07-31"));
        // Ending at the close of June drops sheet c, and -1 for root and status filters nothing.
        Assert.Equal(new[] { a.logsheet_no, b.logsheet_no }, await Ids(-1, "2049-06-30", -1, -1));
        Assert.Equal(new[] { a.logsheet_no, c.logsheet_no }, await Ids(first.v_id, "2049-07-31"));
        Assert.Equal(new[] { b.logsheet_no }, await Ids(-1, "2049-07-31", root: 2));
        Assert.Equal(new[] { c.logsheet_no }, await Ids(-1, "2049-07-31", status: 1));

        var row = (await service.GetOperationReportData(second.v_id, "2049-06-01", "2049-06-30", null, null)).Single();
        Assert.Equal((second.v_no, "Colombo - Galle", new DateTime(2049, 6, 2, 8, 0, 0)), (row.v_no, row.root, row.log_date));
        // Totals per row: 1500 income minus 300 expenses gives 1200 profit.
        Assert.Equal((1500m, 300m, 1200m), (row.total_income, row.total_expenses, row.total_profit));
    }
}
