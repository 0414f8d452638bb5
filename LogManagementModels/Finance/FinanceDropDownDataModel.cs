using LogManagementModels.Common;

namespace LogManagementModels.Finance;

/// <summary>
/// Lists start empty, so a missing section serialises as [] instead of null.
/// </summary>
public class FinanceDropDownDataModel
{
    public List<FinanceCompanyModel> company { get; set; } = new();
    public List<VehicalModel> Vehicals { get; set; } = new();
    public List<FinanceInstallmentTypeModel> fin_inst_type { get; set; } = new();
}
