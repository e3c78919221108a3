// Stand-in for the app's back end: builds the web application, its data (seeded from seed.json)
// and every route the core library calls.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Telbedex.Tellato.Api;

namespace Tellato.Server
{
    public static class ServidorTellato
    {
        public const string EnderecoPadrao = "http://127.0.0.1:5080";

        public static WebApplication Criar(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                builder.WebHost.UseUrls(EnderecoPadrao);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);

            var dados = Dados.Carregar(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            builder.Services.AddSingleton(dados);
            var app = builder.Build();
            Contas.Mapear(app, dados);
            Catalogo.Mapear(app, dados);
            Agenda.Mapear(app, dados);
            return app;
        }

        /// <summary>The object as Json.NET writes it, as the app's clients read it.</summary>
        public static IResult Json(object objeto, int status = 200) =>
            Results.Content(JsonConvert.SerializeObject(objeto), "application/json", null, status);

        public static IResult Erros(params string[] mensagens) =>
            Json(mensagens.Select(m => new ErroDeValidacao { Mensagem = m }).ToList(), 400);

        public static async Task<T> Ler<T>(HttpRequest request)
        {
            using var leitor = new StreamReader(request.Body);
            return JsonConvert.DeserializeObject<T>(await leitor.ReadToEndAsync());
        }

        public static string EnderecoBase(HttpRequest request) => $"{request.Scheme}://{request.Host}";
    }
}
