// Stand-in for the app's back end: `dotnet run --project stubs/Server` serves it on 127.0.0.1:5080.
using Tellato.Server;

ServidorTellato.Criar(args).Run();
