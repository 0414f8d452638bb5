/*
 * Reads and writes employee records through MySQL stored procedures, and each method issues one
 * CALL through the DBContext given to the constructor. Reads map result rows onto the Employee,
 * EmployeeList or EmployeeType sets. Writes go through Database.ExecuteSqlRawAsync with
 * MySqlParameter arrays. The class keeps no state beyond the context, so its methods can be called
 * in any order. Every method except deleteEmployee passes exceptions on to the caller.
 */
using LogManagementModels.Common;
using LogManagementModels.Employee;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;

namespace LogManagementDataAccess.Common;

public class EmployeeDataAccess
{
    private readonly DBContext _dbContext;
    public EmployeeDataAccess(DBContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<List<EmployeeModel>> GetEmployees()
    {
        try
        {
            // The interpolated string has no holes, so the CALL runs with no parameters, and the
            // result columns must match the mapping of EmployeeModel.
            List<EmployeeModel> data = await _dbContext.Employee.FromSqlInterpolated($"CALL getEmployees")
                .ToListAsync();
            return data;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public async Task<List<EmployeeListModel>> GetEmployeeList()
    {
        try
        {
            List<EmployeeListModel> data = await _dbContext.EmployeeList.FromSqlInterpolated($"CALL getEmployeeList")
                .ToListAsync();
            return data;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// A null filterText is sent as an empty string, so the procedure never receives NULL for its
    /// filter.
    /// </summary>
    public async Task<List<EmployeeListModel>> GetEmployeeFilterList(string filterText)
    {
        try
        {            MySqlParameter parameter = new MySqlParameter("@p_filterText", filterText ?? "");
           
            // Execute the stored procedure directly
            List<EmployeeListModel> data = await _dbContext.EmployeeList
                .FromSqlRaw("CALL GetEmployeeFilterList(@p_filterText)", parameter)
                .ToListAsync();

            return data;
        }
        catch (Exception ex)
        {
            throw;
        }
    }

    public async Task<List<EmployeeTypeModel>> GetEmployeeTypeList()
    {
        try
        {
            List<EmployeeTypeModel> data = await _dbContext.EmployeeType.FromSqlInterpolated($"CALL GetEmployeeTypeList")
                .ToListAsync();
            return data;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public async Task<int> AddEditEmployee(EmployeeAddEditModel data)
    {
        try
        {
            // Nullable text fields become DBNull.Value so the procedure receives SQL NULL, and the
            // (object) cast gives both sides of ?? a common type. Values fill the procedure
            // arguments in the order of the placeholders in the CALL text, not in the order of
            // this array.
            MySqlParameter[] parameters = 
            {
                    new MySqlParameter(name: "@p_emp_id", value: data.emp_id),
                    new MySqlParameter(name: "@p_nic", value: data.nic ?? (object)DBNull.Value),
                    new MySqlParameter(name: "@p_f_name", value: data.f_name ?? (object)DBNull.Value),
                    new MySqlParameter(name: "@p_l_name", value: data.l_name ?? (object)DBNull.Value),
                    new MySqlParameter(name: "@p_emp_type_id",value : data.emp_type_id),
                    new MySqlParameter(name: "@p_address", value: data.address ?? (object)DBNull.Value),
                    new MySqlParameter(name: "@p_tp_no", value: data.tp_no ?? (object)DBNull.Value),
                    new MySqlParameter(name: "@p_e_mail",value : data.e_mail ?? (object)DBNull.Value),


                    new MySqlParameter(name: "@p_in_use", value: data.in_use),
                };

            int rowsAffected = await _dbContext.Database.ExecuteSqlRawAsync("CALL saveEmployee(@p_emp_id,@p_nic,@p_f_name,@p_l_name,@p_emp_type_id,@p_address,@p_tp_no,@p_e_mail,@p_in_use)",parameters);

            return rowsAffected;

        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// Any failure, such as a lost connection or an error raised by the procedure, is caught and
    /// returned as -1, so callers must check for -1 rather than catch an exception.
    /// </summary>
    public async Task<int> deleteEmployee(int empId)
    {
        try
        {
            MySqlParameter[] parameters =
            {
            new MySqlParameter(name: "@p_emp_id", value: empId) };


            int count = await _dbContext.Database.ExecuteSqlRawAsync($"CALL deleteEmployee(@p_emp_id)", parameters);

            return count;
        }
        catch (Exception)
        {
            return -1;
        }
    }

}
