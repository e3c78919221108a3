/*
 * Sort modes 0 to 3; MaisProximos, being 0, is the default.
 */
namespace Telbedex.Tellato.Estabelecimentos.Enums
{
    public enum ModoOrdenacao
    {
        MaisProximos = 0,
        NomeEstabelecimento = 1,
        MelhoresAvaliados = 2,
        ComPromocoes = 3
    }
}
