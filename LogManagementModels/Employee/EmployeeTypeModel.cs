using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Employee;

/// <summary>
/// Keyless lookup row. The type list must hold "Driver" and "Conductor".
/// </summary>
[Keyless]
public class EmployeeTypeModel
{
    public int emp_type_id { get; set; }
    public string? emp_type { get; set; }
}
