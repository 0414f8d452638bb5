using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Employee;

/// <summary>
/// Keyless drop-down entry. emp_type_id comes with each entry, so the list can be split by type.
/// </summary>
[Keyless]
public class EmployeeModel
{
    public int emp_id { get; set; }
    public string? emp_name { get; set; }
    public int emp_type_id { get; set; }
}
