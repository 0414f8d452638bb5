using LogManagementModels.Common;
using LogManagementServices.Authentication;
using LogManagementServices.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
namespace LogManagementApis.Controllers
{
    [ApiController]
    public class LoginController : ControllerBase
    {
        private readonly LoginService _loginService;
        private readonly JwtService _jwtService;
        public LoginController(LoginService loginService, JwtService jwtService)
        {
            _loginService = loginService;
            _jwtService = jwtService;
        }

        // The body carries user_name and user_pwd.
        [Route("api/[controller]/GetUserLoginData")]
        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> GetUserLoginData([FromBody] UserAddEditModel model)
        {
            var data = await _loginService.GetUserLoginData(model.user_name ?? "", model.user_pwd ?? "");
            if (data.Count == 0)
            {
                return Unauthorized();
            }

            var user = data[0];
            return Ok(new { user, token = _jwtService.GenerateToken(user.user_name!, user.user_id) });
        }
    }
}
