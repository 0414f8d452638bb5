using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Finance;

/// <summary>
/// Keyless row with one due installment per finance record. The dashboard's financeData uses it
/// too.
/// </summary>
[Keyless]
public class FinanceScheduleListModel
{
    public int fin_id { get; set; }
    public int v_id { get; set; }
    public string? v_no { get; set; }
    public int fin_c_id { get; set; }
    public string? fin_c_name { get; set; }
    public decimal? fin_installment_amount { get; set; }
    public DateTime? fin_due_date { get; set; }
    public int? fin_status { get; set; }
}
