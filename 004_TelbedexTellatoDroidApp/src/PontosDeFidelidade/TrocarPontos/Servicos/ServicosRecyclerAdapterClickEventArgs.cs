/*
 * Carries the view and list position of a tapped service row.
 */
using System;
using Android.Views;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos
{
	public class ServicosRecyclerAdapterClickEventArgs : EventArgs
	{
		public View View { get; set; }
		public int Position { get; set; }
    }
}
