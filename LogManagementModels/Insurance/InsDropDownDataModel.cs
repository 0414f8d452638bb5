using LogManagementModels.Common;

namespace LogManagementModels.Insurance;

/// <summary>
/// Lists start empty, so a section without rows serialises as [].
/// </summary>
public class InsDropDownDataModel
{
    public List<InsuranceCompanyModel> company { get; set; } = new();
    public List<VehicalModel> Vehicals { get; set; } = new();
    public List<InsuranceTypeModel> instype { get; set; } = new();
}
