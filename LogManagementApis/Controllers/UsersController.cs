using LogManagementModels.Common;
using LogManagementServices.Common;
using Microsoft.AspNetCore.Mvc;
namespace LogManagementApis.Controllers
{
    [ApiController]
    public class UsersController : ControllerBase
    {
        private readonly UserServices _userServices;
        public UsersController(UserServices userServices)
        {
            _userServices = userServices;
        }
        [Route("api/[controller]/GetUsersList")]
        [HttpGet]
        public async Task<List<UsersListModel>> GetUsersList()
        {
            var data = await _userServices.GetUsersList();

            return data;
        }

        [Route("api/[controller]/GetUserFilterList")]
        [HttpGet]
        public async Task<List<UsersListModel>> GetUserFilterList(string? filterText)
        {
            var data = await _userServices.GetUserFilterList(filterText);

            return data;
        }

        [Route("api/[controller]/AddEditUser")]
        [HttpPost]
        public async Task<int> AddEditUser([FromBody] UserAddEditModel model)
        {
            var data = await _userServices.AddEditUser(model);

            return data;
        }

        [Route("api/[controller]/DeleteUser")]
        [HttpPost]
        public async Task<int> DeleteUser([FromBody] int userId)
        {
            var data = await _userServices.DeleteUser(userId);

            return data;
        }
    }
}
