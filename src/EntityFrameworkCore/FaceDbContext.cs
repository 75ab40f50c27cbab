/*
 * Lists the face entities as DbSets, which puts them in the EF model. FaceCrudAppService reaches
 * each one through Set<TEntity>(), which fails for a type that is not listed here.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Clients;

namespace Zalvotia.Ics.Face.EntityFrameworkCore;

/// <summary>
/// The face module's tables; the host chooses the database.
/// </summary>
public class FaceDbContext : DbContext
{
    public DbSet<FaceClientGroup> FaceClientGroups { get; set; }
    public DbSet<FaceClient> FaceClients { get; set; }
    public DbSet<FaceClientCopy> FaceClientCopies { get; set; }
    public DbSet<FaceAttendanceSetting> FaceAttendanceSettings { get; set; }
    public DbSet<FaceClientGroupEmployeeAuthorization> FaceClientGroupEmployeeAuthorizations { get; set; }
    public DbSet<FaceEmployeeAuthorization> FaceEmployeeAuthorizations { get; set; }

    public FaceDbContext(DbContextOptions<FaceDbContext> options) : base(options)
    {
    }
}
