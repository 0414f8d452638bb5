/*
 * Loads the route list by calling getVehicalRoots through the injected DBContext and mapping each
 * returned row onto the Roots set. An empty result gives an empty list, and any exception is
 * rethrown.
 */
using LogManagementModels.Common;
using Microsoft.EntityFrameworkCore;

namespace LogManagementDataAccess.Common;

public class RootDataAccess
{
    private readonly DBContext _dbContext;

    public RootDataAccess(DBContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<List<RootsModel>> GetRoots()
    {
        try
        {
            var data = await _dbContext.Roots
                            .FromSqlInterpolated($"CALL getVehicalRoots")
                            .ToListAsync();

            return data;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
