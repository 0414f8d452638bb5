using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Common;

/// <summary>
/// Keyless: EF Core only reads these rows from query results.
/// </summary>
[Keyless]
public class VehicalListModel
{
    public int v_id { get; set; }
    public string? v_no { get; set; }
    public int v_type_id { get; set; }
    public int v_model_id { get; set; }
    public int in_use { get; set; }
}
