/*
 * User administration service that lists, filters, saves and deletes users through
 * UsersDataAccess, and encrypts the password before a new user is saved.
 */
using System.Security.Cryptography;
using EncryptDecrypt;
using LogManagementDataAccess.Common;
using LogManagementModels.Common;

namespace LogManagementServices.Common
{
    public class UserServices
    {
        private readonly UsersDataAccess DataAccess;

        public UserServices(UsersDataAccess dataAccess)
        {
            DataAccess = dataAccess;
        }

        public async Task<List<UsersListModel>> GetUsersList()
        {
            return await DataAccess.GetUsersList();
        }

        public async Task<List<UsersListModel>> GetUserFilterList(string filterText)
        {
            return await DataAccess.GetUserFilterList(filterText);
        }

        public async Task<int> AddEditUser(UserAddEditModel model)
        {
            // A user_id of -1 marks a new user, and only then is the plain password replaced with
            // its Helper.Encrypt form; for an edit the password field goes on as given.
            // LoginService applies the same encryption, so the stored value can be matched at
            // login.
            if (model.user_id == -1)
            {
                var encrypt = Helper.Encrypt(model.user_pwd);
                model.user_pwd = encrypt;
            }
            return await DataAccess.AddEditUser(model);
        }

        public async Task<int> DeleteUser(int userId)
        {
            return await DataAccess.deleteUser(userId);
        }
    }
}
