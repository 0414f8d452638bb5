using LogManagementModels.Employee;
using Microsoft.AspNetCore.Mvc.Testing;

namespace LogManagement.Tests;

public class EmployeeTests : ApiTest
{
    public EmployeeTests(WebApplicationFactory<Program> factory) : base(factory) { }

    [Fact]
    public async Task Type_list_holds_the_lookup_rows()
    {
        var types = await Get<List<EmployeeTypeModel>>("api/Empolyee/GetEmployeeTypeList");

        // Depends on lookup rows already in the test database.
        Assert.Contains(types, t => t.emp_type == "Driver");
        Assert.Contains(types, t => t.emp_type == "Conductor");
    }

    [Fact]
    public async Task Add_then_edit_keeps_one_row_with_the_new_values()
    {
        var name = Unique();
        var employee = await AddEmployee(name);
        Assert.Equal("Driver", employee.emp_type);
        Assert.Contains(await Get<List<EmployeeListModel>>("api/Empolyee/GetEmployeeList"), e => e.emp_id == employee.emp_id);

        // Passing the existing emp_id edits that row. Type 2 must then read back as "Conductor".
        var edit = new EmployeeAddEditModel { emp_id = employee.emp_id, f_name = name, l_name = "Edited", nic = "123V", emp_type_id = 2, in_use = 1 };
        Assert.Equal(1, await Post("api/Empolyee/AddEditEmployee", edit));

        var edited = Assert.Single(await Get<List<EmployeeListModel>>($"api/Empolyee/GetEmployeeFilterList?filterText={name}"));
        Assert.Equal((employee.emp_id, "Edited", "123V", "Conductor"), (edited.emp_id, edited.l_name, edited.nic, edited.emp_type));
    }

    [Fact]
    public async Task Filter_matches_text_columns_and_empty_text_gives_all()
    {
        var employee = await AddEmployee(Unique());

        Assert.Empty(await Get<List<EmployeeListModel>>($"api/Empolyee/GetEmployeeFilterList?filterText={Unique()}"));
        // Empty filterText gives every employee, not none.
        Assert.Contains(await Get<List<EmployeeListModel>>("api/Empolyee/GetEmployeeFilterList?filterText="), e => e.emp_id == employee.emp_id);
    }

    [Fact]
    public async Task Both_deletes_remove_the_employee()
    {
        var first = await AddEmployee(Unique());
        var second = await AddEmployee(Unique());

        Assert.Equal(1, await Post("api/Empolyee/deleteEmployee", first.emp_id));
        // This DELETE answers its result as the raw body "1", so it is read as a string.
        var response = await Client.DeleteAsync($"api/Empolyee?empId={second.emp_id}");
        Assert.Equal("1", await response.Content.ReadAsStringAsync());

        var left = await Get<List<EmployeeListModel>>("api/Empolyee/GetEmployeeList");
        Assert.DoesNotContain(left, e => e.emp_id == first.emp_id || e.emp_id == second.emp_id);
    }

    [Fact]
    public async Task Deleting_an_employee_with_a_user_answers_minus_one_and_keeps_it()
    {
        var name = Unique();
        var user = await AddUser(name, "pw");

        // An employee that a user points at is not deleted. The endpoint answers -1 and the row
        // stays.
        Assert.Equal(-1, await Post("api/Empolyee/deleteEmployee", user.emp_id));
        Assert.Single(await Get<List<EmployeeListModel>>($"api/Empolyee/GetEmployeeFilterList?filterText={name}"));
    }
}
