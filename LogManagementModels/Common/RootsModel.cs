using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Common;

/// <summary>
/// Keyless: EF Core only reads these rows, so they cannot be saved through change tracking.
/// </summary>
[Keyless]
public class RootsModel
{
    public int v_root_id { get; set; }
    public string? v_root_name { get; set; }
}
