using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Common;

/// <summary>
/// Keyless drop-down entry that carries only the id and the number.
/// </summary>
[Keyless]
public class VehicalModel
{
    public int v_id { get; set; }
    public string? v_no { get; set; }
}
