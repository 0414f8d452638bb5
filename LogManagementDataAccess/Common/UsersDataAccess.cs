/*
 * Lists, filters, saves and deletes user accounts through MySQL stored procedures, using the
 * injected DBContext for every call. Queries map procedure rows onto the UsersList set. Save and
 * delete return the affected-row count from ExecuteSqlRawAsync. AddEditUser passes each per-area
 * access value, plus the id of the acting user, into a single save procedure. Every catch block
 * rethrows.
 */
using LogManagementModels.Common;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;

namespace LogManagementDataAccess.Common
{
    public class UsersDataAccess
    {
        private readonly DBContext _dbContext;

        public UsersDataAccess(DBContext dBContext)
        {
            _dbContext = dBContext;
        }

        public async Task<List<UsersListModel>> GetUsersList()
        {
            try
            {
                // The CALL text has no placeholders and is sent as is; no rows produces an empty
                // list.
                var data = await _dbContext.UsersList
                                .FromSqlInterpolated($"CALL getUsersList")
                                .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<UsersListModel>> GetUserFilterList(string filterText)
        {
            try
            {
                // A null filter is replaced with an empty string, so the procedure always receives
                // a string.
                var parameters = new[]
                {
                    new MySqlParameter("@p_filterText", filterText ?? ""),
                };

                var data = await _dbContext.UsersList
                               .FromSqlRaw("CALL getUsersFilterList(@p_filterText)", parameters)
                               .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<int> AddEditUser(UserAddEditModel data)
        {
            try
            {
                // The name, password, access values and log_user_id become SQL NULL when null,
                // while user_id, emp_id and is_active are passed directly.
                var parameters = new[]
                {
                    new MySqlParameter("@p_user_id", data.user_id),
                    new MySqlParameter("@p_user_name", data.user_name ?? (object)DBNull.Value),
                    new MySqlParameter("@p_user_password", data.user_pwd ?? (object)DBNull.Value),
                    new MySqlParameter("@p_emp_id", data.emp_id),
                    new MySqlParameter("@p_is_active", data.is_active),
                    new MySqlParameter("@p_e_access", data.e_access ?? (object)DBNull.Value),
                    new MySqlParameter("@p_u_access", data.u_access ?? (object)DBNull.Value),
                    new MySqlParameter("@p_v_access", data.v_access ?? (object)DBNull.Value),
                    new MySqlParameter("@p_rot_access",data.rot_access ?? (object)DBNull.Value),
                    new MySqlParameter("@p_lg_access",data.lg_access ?? (object)DBNull.Value),
                    new MySqlParameter("@p_lm_access",data.lm_access ?? (object)DBNull.Value),
                    new MySqlParameter("@p_r_access",data.r_access ?? (object)DBNull.Value),
                    new MySqlParameter("@p_log_user_id",data.log_user_id ?? (object)DBNull.Value),
                };

                // The thirteen placeholders are positional in the CALL, so their order must match
                // saveUsers' parameter list exactly.
                return await _dbContext.Database.ExecuteSqlRawAsync("CALL saveUsers(@p_user_id,@p_user_name,@p_user_password,@p_emp_id,@p_is_active,@p_e_access,@p_u_access,@p_v_access,@p_rot_access,@p_lg_access,@p_lm_access,@p_r_access,@p_log_user_id)", parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls deleteUser with the given id and returns the affected-row count; no status from
        /// the procedure is read.
        /// </summary>
        public async Task<int> deleteUser(int userId)
        {
            try
            {

                var parameters = new[]
                {
                    new MySqlParameter("@p_user_id", userId)

                };

                return await _dbContext.Database.ExecuteSqlRawAsync(
             $"CALL deleteUser(@p_user_id)", parameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
