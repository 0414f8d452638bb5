/*
 * Tests user accounts and login: add, list, login with a JWT, refusal of wrong or inactive logins,
 * password storage, edit and delete. Login posts the name and password to the login endpoint, and
 * a success response carries the user row and a token. One test builds a client from Factory with
 * no Authorization header to show the endpoints need that token. Another reads the users table
 * directly through MySqlConnector to see what is stored as the password.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using LogManagementModels.Common;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;

namespace LogManagement.Tests;

public class UsersTests : ApiTest
{
    public UsersTests(WebApplicationFactory<Program> factory) : base(factory) { }

    /// <summary>
    /// Returns the raw response so tests can check the status code as well as the body.
    /// </summary>
    private Task<HttpResponseMessage> Login(string name, string password) =>
        Client.PostAsJsonAsync("api/Login/GetUserLoginData", new { user_name = name, user_pwd = password });

    [Fact]
    public async Task Added_user_logs_in_with_its_row_and_a_token()
    {
        var name = Unique();
        var user = await AddUser(name, "s3cret");
        Assert.Contains(await Get<List<UsersListModel>>("api/Users/GetUsersList"), u => u.user_id == user.user_id);

        var response = await Login(name, "s3cret");
        response.EnsureSuccessStatusCode();
        var body = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal(user.user_id, body.GetProperty("user").GetProperty("user_id").GetInt32());

        var token = new JwtSecurityTokenHandler().ReadJwtToken(body.GetProperty("token").GetString());
        // The name claim is matched by the ending of its type, as JWT handlers map it to a long
        // claim URI. The user id is a separate custom claim.
        Assert.Equal(name, token.Claims.Single(c => c.Type.EndsWith("/name")).Value);
        Assert.Equal(user.user_id.ToString(), token.Claims.Single(c => c.Type == "user_id").Value);
    }

    [Fact]
    public async Task Endpoints_refuse_a_request_without_the_login_token()
    {
        var name = Unique();
        await AddUser(name, "s3cret");
        // This client carries no Authorization header, so the first call is refused with 401.
        var client = Factory.CreateClient();
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/Users/GetUsersList")).StatusCode);

        var body = await (await Login(name, "s3cret")).Content.ReadFromJsonAsync<JsonElement>();
        // Adding the token from a login as a Bearer header makes the same call succeed.
        client.DefaultRequestHeaders.Authorization = new("Bearer", body.GetProperty("token").GetString());
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("api/Users/GetUsersList")).StatusCode);
    }

    [Fact]
    public async Task Wrong_password_is_unauthorized()
    {
        var name = Unique();
        await AddUser(name, "s3cret");

        Assert.Equal(HttpStatusCode.Unauthorized, (await Login(name, "wrong")).StatusCode);
    }

    [Fact]
    public async Task Inactive_user_cannot_log_in()
    {
        var name = Unique();
        // is_active 0 blocks login even with the right password.
        await AddUser(name, "s3cret", is_active: 0);

        Assert.Equal(HttpStatusCode.Unauthorized, (await Login(name, "s3cret")).StatusCode);
    }

    [Fact]
    public async Task Stored_password_is_not_the_plain_text()
    {
        var name = Unique();
        await AddUser(name, "s3cret");

        var connectionString = Factory.Services.GetRequiredService<IConfiguration>().GetConnectionString("DefaultConnection");
        await using var connection = new MySqlConnection(connectionString);
        await connection.OpenAsync();
        // The name goes in as a parameter, so the lookup matches this user's row exactly.
        var command = new MySqlCommand("SELECT user_password FROM users WHERE user_name = @name", connection);
        command.Parameters.AddWithValue("@name", name);
        var stored = (string?)await command.ExecuteScalarAsync();

        Assert.False(string.IsNullOrEmpty(stored));
        // The stored value must be present and differ from the plain password.
        Assert.NotEqual("s3cret", stored);
    }

    [Fact]
    public async Task Edit_changes_the_user_and_keeps_the_password()
    {
        var name = Unique();
        var user = await AddUser(name, "s3cret");

        // user_pwd is sent with a new value, yet the old password still logs in below, so editing
        // leaves the stored password as it was.
        var edit = new UserAddEditModel { user_id = user.user_id, user_name = name, user_pwd = "ignored", emp_id = user.emp_id, is_active = 1, v_access = 1 };
        Assert.Equal(1, await Post("api/Users/AddEditUser", edit));

        var edited = Assert.Single(await Get<List<UsersListModel>>($"api/Users/GetUserFilterList?filterText={name}"));
        Assert.Equal(1, edited.v_access);
        Assert.Equal(HttpStatusCode.OK, (await Login(name, "s3cret")).StatusCode);
    }

    [Fact]
    public async Task Filter_misses_other_text_and_delete_removes_the_user()
    {
        var name = Unique();
        var user = await AddUser(name, "s3cret");
        Assert.Empty(await Get<List<UsersListModel>>($"api/Users/GetUserFilterList?filterText={Unique()}"));

        Assert.Equal(1, await Post("api/Users/DeleteUser", user.user_id));

        Assert.Empty(await Get<List<UsersListModel>>($"api/Users/GetUserFilterList?filterText={name}"));
        // A deleted user can no longer log in.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Login(name, "s3cret")).StatusCode);
    }
}
