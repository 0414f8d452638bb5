/*
 * Exercises the insurance endpoints over HTTP: drop-down data, add and edit, status change,
 * delete, and the dashboard's list of expiring policies. AddInsurance makes a new vehicle for
 * every policy, posts it as a new record, then finds it again by filtering on the policy number.
 * Callers therefore pass a value from Unique() as the policy, so that the filter matches one row.
 * The dashboard test adds one policy ending inside its window and one ending after it.
 */
using LogManagementModels.Insurance;
using LogManagementModels.LogManagement;
using Microsoft.AspNetCore.Mvc.Testing;

namespace LogManagement.Tests;

public class InsuranceTests : ApiTest
{
    public InsuranceTests(WebApplicationFactory<Program> factory) : base(factory) { }

    /// <summary>
    /// The policy runs for one year ending at toDate, with status 1 and a fixed amount that has a
    /// fractional part.
    /// </summary>
    private async Task<InsuranceListModel> AddInsurance(string policy, DateTime toDate)
    {
        var vehicle = await AddVehicle(Unique());
        var insurance = new InsuranceAddEditModel
        {
            ins_id = -1, v_id = vehicle.v_id, ins_c_id = 1, ins_type_id = 1, ins_policy_no = policy,
            ins_from_date = toDate.AddYears(-1), ins_to_date = toDate, ins_amount = 45000.5m, ins_status = 1, in_use = 1
        };
        Assert.Equal(1, await Post("api/Insurance/AddEditInsurance", insurance));
        // Single() throws if the policy filter matched no row or more than one.
        return (await Get<List<InsuranceListModel>>($"api/Insurance/GetInsurancerFilterList?filterText={policy}")).Single();
    }

    [Fact]
    public async Task Drop_down_data_holds_companies_vehicles_and_types()
    {
        var vehicle = await AddVehicle(Unique());

        var data = await Get<InsDropDownDataModel>("api/Insurance/GetDropDownData");

        Assert.Equal(3, data.company.Count);
        Assert.Equal(2, data.instype.Count);
        Assert.Contains(data.Vehicals, v => v.v_id == vehicle.v_id);
        // The drop-down and the company list endpoint must agree on how many companies there are.
        Assert.Equal(data.company.Count, (await Get<List<InsuranceCompanyModel>>("api/Insurance/GetInsuranceCompanyList")).Count);
    }

    [Fact]
    public async Task Add_then_edit_keeps_one_row_with_the_new_values()
    {
        var policy = Unique();
        var insurance = await AddInsurance(policy, new DateTime(2040, 6, 30));
        // Company 1 and type 1 come back as names, and the fractional amount survives the round
        // trip.
        Assert.Equal(("Ceylinco Insurance", "Full", 45000.5m), (insurance.ins_c_name, insurance.ins_type_name, insurance.ins_amount));
        Assert.Contains(await Get<List<InsuranceListModel>>("api/Insurance/GetInsuranceList"), i => i.ins_id == insurance.ins_id);

        // Reusing ins_id makes the same endpoint update; dates and status are not sent.
        var edit = new InsuranceAddEditModel { ins_id = insurance.ins_id, v_id = insurance.v_id, ins_c_id = 2, ins_type_id = 2, ins_policy_no = policy, ins_amount = 100 };
        Assert.Equal(1, await Post("api/Insurance/AddEditInsurance", edit));

        // One row for the policy after the edit shows no duplicate was inserted.
        var edited = Assert.Single(await Get<List<InsuranceListModel>>($"api/Insurance/GetInsurancerFilterList?filterText={policy}"));
        Assert.Equal((insurance.ins_id, "Allianz Insurance", "Third Party", 100m), (edited.ins_id, edited.ins_c_name, edited.ins_type_name, edited.ins_amount));
        Assert.Empty(await Get<List<InsuranceListModel>>($"api/Insurance/GetInsurancerFilterList?filterText={Unique()}"));
    }

    [Fact]
    public async Task Status_update_and_delete_change_the_list()
    {
        var policy = Unique();
        var insurance = await AddInsurance(policy, new DateTime(2040, 6, 30));

        // updateInsurance changes only the status, and the next line reads back 0.
        Assert.Equal(1, await Post("api/Insurance/updateInsurance", new UpdateInsuranceModel { ins_id = insurance.ins_id, ins_status = 0 }));
        Assert.Equal(0, (await Get<List<InsuranceListModel>>($"api/Insurance/GetInsurancerFilterList?filterText={policy}")).Single().ins_status);

        Assert.Equal(1, await Post("api/Insurance/DeleteInsurance", insurance.ins_id));
        // After delete, filtering on the policy finds nothing.
        Assert.Empty(await Get<List<InsuranceListModel>>($"api/Insurance/GetInsurancerFilterList?filterText={policy}"));
    }

    [Fact]
    public async Task Dashboard_lists_the_insurances_expiring_in_its_range()
    {
        var inside = await AddInsurance(Unique(), new DateTime(2041, 3, 15));
        var outside = await AddInsurance(Unique(), new DateTime(2041, 5, 1));

        // The same one-month window is sent as both the main and the 30-day range. One policy ends
        // mid-month and the other ends after the window closes.
        var dashboard = await Get<DashboardModel>("api/LogManagement/getDashboardData?fromdate=2041-03-01&todate=2041-03-31&fromdate30=2041-03-01&todate30=2041-03-31");

        Assert.Contains(dashboard.insuranceData, i => i.ins_id == inside.ins_id);
        Assert.DoesNotContain(dashboard.insuranceData, i => i.ins_id == outside.ins_id);
    }
}
