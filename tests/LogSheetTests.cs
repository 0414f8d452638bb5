/*
 * Tests log sheets and the dashboard built from them: drop-down data, add and edit, summary
 * totals, approval and denial, and delete. Delete is tested together with the references that
 * block deleting an employee or a vehicle. Sheets come from the shared AddLogSheet helper, and the
 * assertions show each new sheet has income 1500, expenses 300 and isApprove 0. The tests expect
 * the list for a sheet's user_id to hold only that sheet.
 */
using LogManagementModels.Common;
using LogManagementModels.LogManagement;
using Microsoft.AspNetCore.Mvc.Testing;

namespace LogManagement.Tests;

public class LogSheetTests : ApiTest
{
    public LogSheetTests(WebApplicationFactory<Program> factory) : base(factory) { }

    /// <summary>
    /// Sends one range as both the main and the 30-day dashboard range.
    /// </summary>
    private Task<DashboardModel> Dashboard(string from, string to) =>
        Get<DashboardModel>($"api/LogManagement/getDashboardData?fromdate={from}&todate={to}&fromdate30={from}&todate30={to}");

    [Fact]
    public async Task Drop_down_data_holds_employees_vehicles_and_roots()
    {
        var employee = await AddEmployee(Unique());
        var vehicle = await AddVehicle(Unique());

        var data = await Get<DropDownDataModel>("api/LogManagement/GetDropDownData");

        // The drop-down shows each employee as f_name followed by " Test", so the name is built
        // from more than the first name.
        Assert.Contains(data.Employees, e => e.emp_id == employee.emp_id && e.emp_name == employee.f_name + " Test");
        Assert.Contains(data.Vehicals, v => v.v_id == vehicle.v_id);
        // The root list is a fixed lookup of three rows.
        Assert.Equal(3, data.Roots.Count);
    }

    [Fact]
    public async Task Add_then_edit_keeps_one_log_sheet_with_the_new_values()
    {
        var vehicle = await AddVehicle(Unique());
        var sheet = await AddLogSheet(vehicle.v_id, new DateTime(2044, 1, 5, 7, 30, 0));
        Assert.Equal((vehicle.v_no, 1500m, 300m, 0), (sheet.v_no, sheet.income, sheet.expenses, sheet.isApprove));

        // isAdd 0 with an existing logsheet_no makes the save endpoint update that sheet.
        var edit = new LogManageDataModel
        {
            isAdd = 0, logsheet_no = sheet.logsheet_no, vehicleId = vehicle.v_id, driverId = sheet.driverId, conductorId = sheet.conductorId,
            rootId = 2, rootUpAmount = 2000, fuelCost = 10, comments = "edited", user_id = sheet.user_id, filter_date = sheet.log_date
        };
        Assert.Equal(1, await Post("api/LogManagement/SaveLogSheetData", edit));

        var edited = Assert.Single(await Get<List<LogManageDataListModel>>($"api/LogManagement/getLogSheetsList?user_id={sheet.user_id}"));
        // The edited sheet reports rootUpAmount as income and fuelCost as expenses: 2000 and 10.
        Assert.Equal((sheet.logsheet_no, 2, 2000m, 10m), (edited.logsheet_no, edited.rootId, edited.income, edited.expenses));
        // The filter text "edited" finds the sheet through its comments field.
        Assert.Single(await Get<List<LogManageDataListModel>>($"api/LogManagement/GetFilterlogSheetList?filterText=edited&user_id={sheet.user_id}"));
        Assert.Empty(await Get<List<LogManageDataListModel>>($"api/LogManagement/GetFilterlogSheetList?filterText={Unique()}&user_id={sheet.user_id}"));
    }

    [Fact]
    public async Task Summary_sums_the_log_sheets_in_its_range()
    {
        var vehicle = await AddVehicle(Unique());
        await AddLogSheet(vehicle.v_id, new DateTime(2045, 3, 1, 6, 0, 0));
        await AddLogSheet(vehicle.v_id, new DateTime(2045, 3, 31, 23, 0, 0));
        // Two sheets sit on the first and last day of the month, the last one at 23:00, and the
        // third falls on the next month's first day.
        await AddLogSheet(vehicle.v_id, new DateTime(2045, 4, 1, 6, 0, 0));

        var summary = Assert.Single((await Dashboard("2045-03-01", "2045-03-31")).summaryData);

        // Worked: 2 × 1500 = 3000 income and 2 × 300 = 600 expenses give 2400 profit over 2
        // sheets. The late sheet on the last day counts, so the end date covers that whole day.
        Assert.Equal((3000m, 600m, 2400m, 2L), (summary.total_income, summary.total_expenses, summary.total_profit, summary.logsheet_count));
    }

    [Fact]
    public async Task Approved_and_denied_log_sheets_leave_the_open_list()
    {
        var vehicle = await AddVehicle(Unique());
        var approved = await AddLogSheet(vehicle.v_id, new DateTime(2046, 5, 1));
        var denied = await AddLogSheet(vehicle.v_id, new DateTime(2046, 5, 2));
        var open = await AddLogSheet(vehicle.v_id, new DateTime(2046, 5, 3));

        Assert.Equal(1, await Post("api/LogManagement/SaveStatusOfLogsheet", new DashStatusChangeModel { logsheet_no = approved.logsheet_no, isApprove = 1 }));
        // isApprove 1 approves a sheet, and 2 denies it with a stored reason.
        Assert.Equal(1, await Post("api/LogManagement/SaveStatusOfLogsheet", new DashStatusChangeModel { logsheet_no = denied.logsheet_no, isApprove = 2, deny_reason = "no receipt" }));

        // gridData lists only sheets that are neither approved nor denied.
        Assert.Equal(new[] { open.logsheet_no }, (await Dashboard("2046-05-01", "2046-05-31")).gridData.Select(l => l.logsheet_no));
        // The denied sheet still appears in its user's list, carrying the reason.
        var reason = (await Get<List<LogManageDataListModel>>($"api/LogManagement/getLogSheetsList?user_id={denied.user_id}")).Single().deny_reason;
        Assert.Equal("no receipt", reason);
    }

    [Fact]
    public async Task Delete_removes_the_log_sheet_and_frees_what_it_used()
    {
        var vehicle = await AddVehicle(Unique());
        var sheet = await AddLogSheet(vehicle.v_id, new DateTime(2047, 1, 1));

        // While the sheet refers to its driver and vehicle, both deletes answer -1 instead of
        // removing them.
        Assert.Equal(-1, await Post("api/Empolyee/deleteEmployee", sheet.driverId));
        Assert.Equal(-1, await Post("api/Vehicle/deleteVehical", vehicle.v_id));

        Assert.Equal(1, await Post("api/LogManagement/deleteLogSheet", sheet.logsheet_no));
        Assert.Empty(await Get<List<LogManageDataListModel>>($"api/LogManagement/getLogSheetsList?user_id={sheet.user_id}"));
        // With the sheet gone, the vehicle delete now succeeds and answers 1.
        Assert.Equal(1, await Post("api/Vehicle/deleteVehical", vehicle.v_id));
    }
}
