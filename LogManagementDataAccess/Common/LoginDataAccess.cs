/*
 * Fetches login rows for a user name and password by calling getLoginUserData through the injected
 * DBContext. The caller receives whatever rows the procedure returns, as a list that may be empty,
 * and any exception is rethrown.
 */
using LogManagementModels.Common;
using Microsoft.EntityFrameworkCore;

namespace LogManagementDataAccess.Common
{
    public class LoginDataAccess
    {
        private readonly DBContext _dbContext;

        public LoginDataAccess(DBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<List<LoginModel>> GetUserLoginData(string u_name, string u_pwd)
        {
            try
            {
                // FromSqlInterpolated turns the two interpolated values into database parameters
                // instead of splicing them into the SQL text.
                var data = await _dbContext.Login
                                .FromSqlInterpolated($"CALL getLoginUserData({u_name}, {u_pwd})")
                                .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
