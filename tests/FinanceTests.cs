/*
 * Exercises the finance endpoints over HTTP: drop-down data, add and edit, delete, and the payment
 * schedule filtered by vehicle, company, date range and status. AddFinance posts a new record and
 * then reads the full finance list to find the row it created. That lets each test work with the
 * real fin_id the server assigned. The schedule test also reads the dashboard after a status
 * change, tying updateSchedule to the dashboard's finance list.
 */
using LogManagementModels.Finance;
using LogManagementModels.LogManagement;
using Microsoft.AspNetCore.Mvc.Testing;

namespace LogManagement.Tests;

public class FinanceTests : ApiTest
{
    public FinanceTests(WebApplicationFactory<Program> factory) : base(factory) { }

    /// <summary>
    /// Starts the loan one year before dueDate and ends it two years after, with fixed amounts. The
    /// new row is found as the highest fin_id among this vehicle's rows. That is the latest add
    /// only while ids grow, and the `!` assumes at least one row came back.
    /// </summary>
    private async Task<FinanceListModel> AddFinance(int vehicleId, DateTime dueDate, int status = 0)
    {
        var finance = new FinanceAddEditModel
        {
            fin_id = -1, v_id = vehicleId, fin_c_id = 1, fin_ins_type_id = 1, fin_start_date = dueDate.AddYears(-1), fin_end_date = dueDate.AddYears(2),
            fin_due_date = dueDate, fin_amount = 2500000, fin_installment_amount = 75000, fin_status = status, in_use = 1
        };
        // A fin_id of -1 makes the add/edit endpoint insert, and it answers 1 when a row was
        // written.
        Assert.Equal(1, await Post("api/Finance/AddEditFinance", finance));
        return (await Get<List<FinanceListModel>>("api/Finance/GetFinanceList")).Where(f => f.v_id == vehicleId).MaxBy(f => f.fin_id)!;
    }

    [Fact]
    public async Task Drop_down_data_holds_companies_vehicles_and_installment_types()
    {
        var vehicle = await AddVehicle(Unique());

        var data = await Get<FinanceDropDownDataModel>("api/Finance/GetDropDownData");

        // Company and installment-type counts are fixed lookup rows, while the vehicle list is
        // read live, so the vehicle added above must appear.
        Assert.Equal(3, data.company.Count);
        Assert.Equal(3, data.fin_inst_type.Count);
        Assert.Contains(data.Vehicals, v => v.v_id == vehicle.v_id);
    }

    [Fact]
    public async Task Add_then_edit_keeps_one_row_with_the_new_values()
    {
        var vehicle = await AddVehicle(Unique());
        var finance = await AddFinance(vehicle.v_id, new DateTime(2042, 1, 10));
        // Company 1 and installment type 1 come back as names, so the list rows carry lookup names
        // rather than only ids.
        Assert.Equal(("LB Finance", "Monthly"), (finance.fin_c_name, finance.fin_ins_type_name));

        // Carrying the existing fin_id makes the same endpoint update instead of insert, and only
        // the listed fields are sent.
        var edit = new FinanceAddEditModel { fin_id = finance.fin_id, v_id = vehicle.v_id, fin_c_id = 3, fin_ins_type_id = 2, fin_installment_amount = 80000, fin_status = 0 };
        Assert.Equal(1, await Post("api/Finance/AddEditFinance", edit));

        // Exactly one row for the vehicle number shows the edit replaced the values instead of
        // adding a second record.
        var edited = Assert.Single(await Get<List<FinanceListModel>>($"api/Finance/GetFinanceFilterList?filterText={vehicle.v_no}"));
        Assert.Equal((finance.fin_id, "Commercial Credit", "Quarterly", 80000m), (edited.fin_id, edited.fin_c_name, edited.fin_ins_type_name, edited.fin_installment_amount));
        // Text that matches nothing gives an empty list, not the whole table.
        Assert.Empty(await Get<List<FinanceListModel>>($"api/Finance/GetFinanceFilterList?filterText={Unique()}"));
    }

    [Fact]
    public async Task Delete_answers_one_then_zero()
    {
        var finance = await AddFinance((await AddVehicle(Unique())).v_id, new DateTime(2042, 1, 10));

        Assert.Equal(1, await Post("api/Finance/DeleteFinance", finance.fin_id));
        // The second delete finds no row and answers 0 rather than failing.
        Assert.Equal(0, await Post("api/Finance/DeleteFinance", finance.fin_id));
    }

    [Fact]
    public async Task Schedule_filter_keeps_by_vehicle_dates_and_status()
    {
        var vehicle = await AddVehicle(Unique());
        var due = await AddFinance(vehicle.v_id, new DateTime(2043, 2, 10));
        var later = await AddFinance(vehicle.v_id, new DateTime(2043, 4, 10));
        // Two records for one vehicle fall in different months; the third belongs to another
        // vehicle but falls in the same month as the first.
        var other = await AddFinance((await AddVehicle(Unique())).v_id, new DateTime(2043, 2, 12));
        Assert.Contains(await Get<List<FinanceScheduleListModel>>("api/Finance/GetFinanceScheduleList"), f => f.fin_id == due.fin_id);

        // Returns ids in the server's order, so the array comparisons below also pin the order of
        // the rows.
        async Task<List<int>> Filter(string query) =>
            (await Get<List<FinanceScheduleListModel>>("api/Finance/GetFinanceScheduleFilterleList?" + query)).Select(f => f.fin_id).ToList();

        Assert.Equal(new[] { due.fin_id, later.fin_id }, await Filter($"v_id={vehicle.v_id}&fin_c_id=1&startDate=2043-01-01&endDate=2043-12-31&status=0"));
        // A fin_id of -1 for fin_c_id drops the company filter, and the one-month window leaves
        // only the first record of this vehicle.
        Assert.Equal(new[] { due.fin_id }, await Filter($"v_id={vehicle.v_id}&fin_c_id=-1&startDate=2043-02-01&endDate=2043-02-28&status=0"));
        // With both v_id and fin_c_id at -1, the same window returns the matching records of both
        // vehicles.
        Assert.Equal(new[] { due.fin_id, other.fin_id }, await Filter("v_id=-1&fin_c_id=-1&startDate=2043-02-01&endDate=2043-02-28&status=0"));

        Assert.Equal(1, await Post("api/Finance/updateSchedule", new updateScheduleModel { fin_id = due.fin_id, fin_status = 1 }));
        // After status 1 is set on the first record, a status=0 filter leaves only the later one,
        // and fin_c_id may be omitted entirely.
        Assert.Equal(new[] { later.fin_id }, await Filter($"v_id={vehicle.v_id}&startDate=2043-01-01&endDate=2043-12-31&status=0"));
        Assert.Equal(new[] { due.fin_id }, await Filter($"v_id={vehicle.v_id}&startDate=2043-01-01&endDate=2043-12-31&status=1"));

        var dashboard = await Get<DashboardModel>("api/LogManagement/getDashboardData?fromdate=2043-02-01&todate=2043-02-28&fromdate30=2043-02-01&todate30=2043-02-28");
        // The dashboard shows only the other vehicle's record: the first now has status 1 and the
        // later one lies outside the window.
        Assert.Equal(new[] { other.fin_id }, dashboard.financeData.Select(f => f.fin_id));
    }
}
