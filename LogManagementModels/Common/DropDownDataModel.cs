using LogManagementModels.Employee;

namespace LogManagementModels.Common;

/// <summary>
/// Each list starts empty, so a section with no rows serialises as [] rather than null.
/// </summary>
public class DropDownDataModel
{
    public List<EmployeeModel> Employees { get; set; } = new();
    public List<VehicalModel> Vehicals { get; set; } = new();
    public List<RootsModel> Roots { get; set; } = new();
}
