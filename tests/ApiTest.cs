using System.Net.Http.Json;
using LogManagementModels.Common;
using LogManagementModels.Employee;
using LogManagementModels.LogManagement;
using LogManagementServices.Authentication;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace LogManagement.Tests;

// Calls the Web API in process, against the MariaDB that LogManagementDataAccess/db/setup.sh started.
// Each test makes its own rows, with names and dates that no other test uses.
public abstract class ApiTest : IClassFixture<WebApplicationFactory<Program>>
{
    protected readonly WebApplicationFactory<Program> Factory;
    protected readonly HttpClient Client;

    protected ApiTest(WebApplicationFactory<Program> factory)
    {
        Factory = factory;
        Client = factory.CreateClient();
        // Every endpoint but the login asks for a token; the tests sign one as the login does.
        using var scope = factory.Services.CreateScope();
        // The scope only resolves JwtService. The header set on Client outlives it.
        Client.DefaultRequestHeaders.Authorization = new("Bearer", scope.ServiceProvider.GetRequiredService<JwtService>().GenerateToken("tests", 0));
    }

    /// <summary>
    /// Gives 11 characters, e.g. "T" then 10 hex digits. Used as filter text so a lookup matches
    /// only its own row.
    /// </summary>
    protected static string Unique() => "T" + Guid.NewGuid().ToString("N")[..10];

    /// <summary>
    /// The ! hides a JSON null body. Such a result fails later, at first use.
    /// </summary>
    protected async Task<T> Get<T>(string url) => (await Client.GetFromJsonAsync<T>(url))!;

    protected async Task<int> Post(string url, object body)
    {
        var response = await Client.PostAsJsonAsync(url, body);
        // A non-success status throws here, so a failed call fails the test instead of returning a
        // code.
        response.EnsureSuccessStatusCode();
        // These endpoints answer a bare int, such as 1, 0 or -1.
        return await response.Content.ReadFromJsonAsync<int>();
    }

    protected async Task<EmployeeListModel> AddEmployee(string name, int type = 1)
    {
        // emp_id -1 adds. The next filter uses Single, so the name must be unique.
        await Post("api/Empolyee/AddEditEmployee", new EmployeeAddEditModel { emp_id = -1, f_name = name, l_name = "Test", emp_type_id = type, in_use = 1 });
        return (await Get<List<EmployeeListModel>>($"api/Empolyee/GetEmployeeFilterList?filterText={name}")).Single();
    }

    protected async Task<VehicalListModel> AddVehicle(string number)
    {
        await Post("api/Vehicle/AddEditVehical", new VehicalAddEditModel { v_id = -1, v_no = number, v_type_id = 1, v_model_id = 1, in_use = 1 });
        return (await Get<List<VehicalListModel>>($"api/Vehicle/GetVehicalFilterList?filterText={number}")).Single();
    }

    protected async Task<UsersListModel> AddUser(string name, string password, int is_active = 1)
    {
        // A user needs an employee to point at, so one of type 3 is made first.
        var employee = await AddEmployee(name, 3);
        await Post("api/Users/AddEditUser", new UserAddEditModel { user_id = -1, user_name = name, user_pwd = password, emp_id = employee.emp_id, is_active = is_active });
        return (await Get<List<UsersListModel>>($"api/Users/GetUserFilterList?filterText={name}")).Single();
    }

    // A log sheet of the given vehicle for a new user: income 1000 + 500, expenses 100 + 20 + 30 + 40 + 50 + 60 = 300.
    protected async Task<LogManageDataListModel> AddLogSheet(int vehicleId, DateTime date, int rootId = 1)
    {
        var tag = Unique();
        // A fresh user per sheet lets getLogSheetsList by user_id return exactly this sheet.
        var user = await AddUser(tag, "pw");
        var driver = await AddEmployee(Unique());
        var sheet = new LogManageDataModel
        {
            isAdd = 1, vehicleId = vehicleId, driverId = driver.emp_id, conductorId = driver.emp_id, rootId = rootId, rootUpAmount = 1000,
            rootDownAmount = 500, fuelCost = 100, driverCost = 20, conductorCost = 30, dailyCost = 40, policeCost = 50, otherCost = 60,
            comments = tag, user_id = user.user_id, filter_date = date
        };
        Assert.Equal(1, await Post("api/LogManagement/SaveLogSheetData", sheet));
        return (await Get<List<LogManageDataListModel>>($"api/LogManagement/getLogSheetsList?user_id={user.user_id}")).Single();
    }
}
