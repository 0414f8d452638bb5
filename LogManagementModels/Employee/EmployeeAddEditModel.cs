namespace LogManagementModels.Employee;

/// <summary>
/// emp_id -1 adds an employee. An existing emp_id edits that row and keeps one row.
/// </summary>
public class EmployeeAddEditModel
{
    public int emp_id { get; set; }
    public string? nic { get; set; }
    public string? f_name { get; set; }
    public string? l_name { get; set; }
    /// <summary>
    /// In the test database, type 1 reads back as "Driver" and type 2 as "Conductor".
    /// </summary>
    public int emp_type_id { get; set; }
    public string? address { get; set; }
    public string? tp_no { get; set; }
    public string? e_mail { get; set; }
    public int in_use { get; set; }
}
