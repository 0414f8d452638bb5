/*
 * Runs MySQL stored procedures for vehicle records through the EF Core context passed to the
 * constructor. The read methods map each procedure's result set onto the Vehical or VehicalList
 * sets. The write methods run procedures with ExecuteSqlRawAsync and return the count it reports.
 * Errors are rethrown, except in delete, which returns -1.
 */
using LogManagementModels.Common;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LogManagementDataAccess.Common
{
    public class VehicalDataAccess
    {
        /// <summary>
        /// Set once by the constructor and shared by every method.
        /// </summary>
        public readonly DBContext _dbContext;

        public VehicalDataAccess(DBContext dBContext)
        {
            this._dbContext = dBContext;
        }

        // To get all the list of vehicals
        public async Task<List<VehicalModel>> GetVehicals()
        {
            try
            {
                // The interpolated string holds no values, so no parameters are sent, and the rows
                // must match VehicalModel's columns.
                return await _dbContext.Vehical.FromSqlInterpolated($"CALL getVehicals").ToListAsync();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // To get list of options to be show in list page card.
        public async Task<List<VehicalListModel>> GetVehicalList()
        {
            try
            {
                return await _dbContext.VehicalList.FromSqlInterpolated($"CALL getVehicalList").ToListAsync();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the same row shape as GetVehicalList, narrowed by the procedure using
        /// filterText.
        /// </summary>
        public async Task<List<VehicalListModel>> GetVehicalFilterList(string filterText)
        {
            try                                                                         // check the prarameter of null and pass empty string
            {
                // A null filter is sent as an empty string, so the procedure always gets a
                // non-null argument.
                var filterTextParam = new MySqlParameter("@p_filterText", filterText ?? ("")); 
                return await _dbContext.VehicalList.FromSqlRaw("CALL getVehicalFilterList(@p_filterText)", filterTextParam).ToListAsync();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<int> AddEditVehical(VehicalAddEditModel data)
        {
            try
            {
                // The parameter order must match the saveVehical argument list in the CALL text
                // below.
                MySqlParameter[] request = new MySqlParameter[] { ///// Request 
                new MySqlParameter("@p_v_id",data.v_id),
                new MySqlParameter("@p_v_no",data.v_no ?? (object)DBNull.Value),
                new MySqlParameter("@p_v_type_id",data.v_type_id),
                new MySqlParameter("@p_v_model_id",data.v_model_id),
                new MySqlParameter("@p_in_use",data.in_use),
            };
                return await _dbContext.Database.ExecuteSqlRawAsync("CALL saveVehical(@p_v_id,@p_v_no,@p_v_type_id,@p_v_model_id,@p_in_use)", request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns the count reported by ExecuteSqlRawAsync, or -1 if the call throws.
        /// </summary>
        public async Task<int> deleteVehical(int VehicalId)  // delete function
        {
            try
            {
                MySqlParameter[] request = new MySqlParameter[] { ///// Request 
                new MySqlParameter("@p_v_id", VehicalId),
            };
                return await _dbContext.Database.ExecuteSqlRawAsync("CALL deleteVehical(@p_v_id)", request);

            }
            catch (Exception)
            {
                // Unlike the other methods, any failure here comes back as -1 instead of an
                // exception, so callers must check the value.
                return -1;
            }

        }
    }
}
