// Stand-in for sign-in and ABP's permission system: every request is signed in as one user who holds
// the permissions listed under "Permissions" in the settings; a policy named like a permission needs it.
using System.Linq;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Authorization.Permissions;

public interface IPermissionChecker
{
    Task<bool> IsGrantedAsync(string name);
}

public class PermissionChecker : IPermissionChecker, ISingletonDependency
{
    private readonly IConfiguration _configuration;

    public PermissionChecker(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<bool> IsGrantedAsync(string name)
    {
        return Task.FromResult(_configuration.GetSection("Permissions").Get<string[]>()?.Contains(name) == true);
    }
}

public class PermissionPolicyProvider : DefaultAuthorizationPolicyProvider
{
    private readonly IPermissionChecker _checker;

    public PermissionPolicyProvider(IOptions<AuthorizationOptions> options, IPermissionChecker checker) : base(options)
    {
        _checker = checker;
    }

    /// <summary>
    /// Any policy name the options do not register becomes a permission policy here, even a name
    /// that no permission defines. ABP's own provider builds a policy only for a defined permission
    /// and otherwise returns null.
    /// </summary>
    public override async Task<AuthorizationPolicy> GetPolicyAsync(string policyName)
    {
        return await base.GetPolicyAsync(policyName) ?? new AuthorizationPolicyBuilder()
            .RequireAuthenticatedUser()
            .RequireAssertion(_ => _checker.IsGrantedAsync(policyName))
            .Build();
    }
}

public class SignedInUserHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    public const string SchemeName = "SignedInUser";

    public SignedInUserHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
        : base(options, logger, encoder)
    {
    }

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        var identity = new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, SchemeName);
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), SchemeName)));
    }
}
