/*
 * Location kinds numbered 1 to 12, with no zero member, so default(TipoLocalizacao) matches no
 * name.
 */
namespace Telbedex.Tellato.Enderecos
{
    public enum TipoLocalizacao
    {
        Indeterminado = 1,
        Cidade = 2,
        BairroOuLogradouro = 3,
        CEP = 4,
        GPS = 5,
        Atual = 6,
        EnderecoCliente = 7,
        EnderecoSelecionado = 8,
        Logradouro = 9,
        NoMapa = 10,
        PorCep = 11,
        PorLogradouro = 12,
    }
}
