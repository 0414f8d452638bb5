/*
 * Checks login credentials by encrypting the supplied password with Helper.Encrypt and asking
 * LoginDataAccess for matching user rows. Stored passwords must therefore be encrypted the same
 * way, as UserServices does when it creates a user.
 */
using EncryptDecrypt;
using LogManagementDataAccess.Common;
using LogManagementModels.Common;

namespace LogManagementServices.Common
{
    public class LoginService
    {
        private readonly LoginDataAccess _loginDataAccess;

        public LoginService(LoginDataAccess dataAccess)
        {
            _loginDataAccess = dataAccess;
        }

        public async Task<List<LoginModel>> GetUserLoginData(string u_name,string u_pwd)
        {
            try
            {
                var encrypt = Helper.Encrypt(u_pwd);
                return await _loginDataAccess.GetUserLoginData(u_name,encrypt);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
