/*
 * Starts an in-process server for xUnit tests and stops it afterwards. Setup swaps the static app
 * settings for in-memory storage and a fixed dimension service, logs out any user, then creates
 * and starts the server. Teardown logs out again, then stops and disposes the server.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Telbedex.Tellato.Core;
using Tellato.Server;
using Tellato.Tests.Core;
using Xunit;

namespace Tellato.Tests.Server
{
    /// <summary>The back-end stand-in, fresh from its seed data, on the address the core library's settings name.</summary>
    public class ServidorFixture : IAsyncLifetime
    {
        private WebApplication app;

        /// <summary>
        /// Resolved from the running app's container, so it works only between InitializeAsync and
        /// DisposeAsync.
        /// </summary>
        public Dados Dados => app.Services.GetRequiredService<Dados>();

        public async Task InitializeAsync()
        {
            // These static values are replaced before the server is created.
            TellatoApp.SettingsStorage = new MemorySettingsStorage();
            TellatoApp.DimensaoBaseService = new CoreJobsTests.DimensaoFixa();
            Telbedex.Tellato.Usuario.Usuario.Logout();
            app = ServidorTellato.Criar(Array.Empty<string>());
            await app.StartAsync();
        }

        public async Task DisposeAsync()
        {
            // Clears the static user session again, so the next fixture also starts logged out.
            Telbedex.Tellato.Usuario.Usuario.Logout();
            await app.StopAsync();
            await app.DisposeAsync();
        }
    }
}
