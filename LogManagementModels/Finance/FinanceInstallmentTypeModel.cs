using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Finance;

/// <summary>
/// Keyless lookup row. The tests expect exactly three installment types.
/// </summary>
[Keyless]
public class FinanceInstallmentTypeModel
{
    public int fin_ins_type_id { get; set; }
    public string? fin_ins_type_name { get; set; }
}
