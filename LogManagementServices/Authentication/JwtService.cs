/*
 * Builds signed JWT bearer tokens for a user. GenerateToken puts the user name and a "user_id"
 * claim into a token, signs it with HMAC-SHA256 using a key read from configuration, and returns
 * the compact string form.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;

namespace LogManagementServices.Authentication
{
    public class JwtService
    {
        private readonly IConfiguration _config;

        public JwtService(IConfiguration config)
        {
            _config = config;
        }

        public string GenerateToken(string username, int userId)
        {
            var claims = new[]
            {
                new Claim(ClaimTypes.Name, username),
                new Claim("user_id", userId.ToString())
            };

            // The signing key is the UTF-8 bytes of the "Jwt:Key" setting, so any validator needs
            // the same setting to accept the signature.
            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_config["Jwt:Key"]));
            var creds = new SigningCredentials(key, SecurityAlgorithms.HmacSha256);

            // Issuer and audience come from "Jwt:Issuer" and "Jwt:Audience", and the token expires
            // two hours after the local time at which it is created.
            var token = new JwtSecurityToken(
                _config["Jwt:Issuer"],
                _config["Jwt:Audience"],
                claims,
                expires: DateTime.Now.AddHours(2),
                signingCredentials: creds
            );

            return new JwtSecurityTokenHandler().WriteToken(token);
        }
    }
}
