using System;
namespace Telbedex.Tellato.Pessoas.Delegates
{
    /// <summary>
    /// Handlers set Continuar to false to cancel the change; the caller starts it as true.
    /// </summary>
    public class AntesDeMarcarOuDesmarcarComoFavoritoEventArgs : EventArgs
    {
        /// <summary>
        /// Se um evento for subscrito à este delegate, ele poderá informar se a alteração deve continuar
        /// </summary>
        public bool Continuar { get; set; }
    }
}
