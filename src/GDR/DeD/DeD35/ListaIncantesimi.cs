namespace Zalmevo.GDR.DeD.DeD35
{
    /// <summary>
    /// La lista degli incantesimi base.
    /// </summary>
    public class ListaIncantesimi
    {
        /// <summary>
        /// Il livello massimo per gli incantesimi.
        /// </summary>
        public const int eMaxLivello = 9;
    }
}
