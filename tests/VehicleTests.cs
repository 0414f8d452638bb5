/*
 * Tests vehicle add, edit, list filters and delete. The delete test expects 1 for a vehicle
 * nothing refers to, and -1 for one that has an insurance record, which stays listed.
 */
using LogManagementModels.Common;
using LogManagementModels.Insurance;
using Microsoft.AspNetCore.Mvc.Testing;

namespace LogManagement.Tests;

public class VehicleTests : ApiTest
{
    public VehicleTests(WebApplicationFactory<Program> factory) : base(factory) { }

    [Fact]
    public async Task Add_then_edit_keeps_one_row_with_the_new_values()
    {
        var vehicle = await AddVehicle(Unique());
        Assert.Contains(await Get<List<VehicalListModel>>("api/Vehicle/GetVehicalList"), v => v.v_id == vehicle.v_id);

        var number = Unique();
        // Reusing v_id makes the endpoint update the number, type and model of the same vehicle.
        var edit = new VehicalAddEditModel { v_id = vehicle.v_id, v_no = number, v_type_id = 2, v_model_id = 3, in_use = 1 };
        Assert.Equal(1, await Post("api/Vehicle/AddEditVehical", edit));

        var edited = Assert.Single(await Get<List<VehicalListModel>>($"api/Vehicle/GetVehicalFilterList?filterText={number}"));
        Assert.Equal((vehicle.v_id, 2, 3), (edited.v_id, edited.v_type_id, edited.v_model_id));
        // The old number no longer matches any vehicle.
        Assert.Empty(await Get<List<VehicalListModel>>($"api/Vehicle/GetVehicalFilterList?filterText={vehicle.v_no}"));
        // With no filterText, the filter endpoint returns all vehicles.
        Assert.Contains(await Get<List<VehicalListModel>>("api/Vehicle/GetVehicalFilterList"), v => v.v_id == vehicle.v_id);
    }

    [Fact]
    public async Task Delete_removes_a_free_vehicle_and_answers_minus_one_for_an_insured_one()
    {
        var free = await AddVehicle(Unique());
        var insured = await AddVehicle(Unique());
        // A minimal insurance record is enough to tie the vehicle down; its response is not
        // checked.
        await Post("api/Insurance/AddEditInsurance", new InsuranceAddEditModel { ins_id = -1, v_id = insured.v_id, ins_c_id = 1, ins_type_id = 1 });

        Assert.Equal(1, await Post("api/Vehicle/deleteVehical", free.v_id));
        Assert.Equal(-1, await Post("api/Vehicle/deleteVehical", insured.v_id));

        var left = await Get<List<VehicalListModel>>("api/Vehicle/GetVehicalList");
        Assert.DoesNotContain(left, v => v.v_id == free.v_id);
        Assert.Contains(left, v => v.v_id == insured.v_id);
    }
}
