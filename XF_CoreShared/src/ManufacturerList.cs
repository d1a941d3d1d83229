using System.Collections.Generic;

using XF_CoreCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// Contiene lista di tutti i manifacturer possibili
    /// </summary>
    public class ManufacturerList
    {
		/// <summary>
		/// Created lazily on first read of Instance and then kept for the whole process.
		/// </summary>
		private static ManufacturerList instance;
        private static readonly object padlock = new object();

        public List<Manufacturer> list;

        public static ManufacturerList Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so threads calling at
                // the same time get the same list.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new ManufacturerList();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// The constructor is public, so a new ManufacturerList builds its own separate set of
        /// brand objects next to the shared Instance.
        /// </summary>
        public ManufacturerList()
        {
            // Entries keep the order they are added in, so any search by index or first match
            // depends on this order.
            list = new List<Manufacturer>();
            Man_Talrotor man_talrotor = new Man_Talrotor();
            list.Add(man_talrotor);
            Man_DEMO man_demo = new Man_DEMO();
            list.Add(man_demo);
            // The variable name differs from the class, but the object added is a Man_Norberia.
            Man_Norberia man_videowork = new Man_Norberia();
            list.Add(man_videowork);
            Man_SOLNEREX man_solnerex = new Man_SOLNEREX();
            list.Add(man_solnerex);
            Man_ZalriRio man_zalririo = new Man_ZalriRio();
            list.Add(man_zalririo);
            Man_MellaLor man_mellalor = new Man_MellaLor();
            list.Add(man_mellalor);
            Man_Telretor man_telretor = new Man_Telretor();
            list.Add(man_telretor);
            Man_DRASAVIK man_drasavik = new Man_DRASAVIK();
            list.Add(man_drasavik);
            // AutoInit and RalroLio are listed like the real brands, so code that walks this
            // list sees them too.
            Man_AutoInit man_autoinit = new Man_AutoInit();
            list.Add(man_autoinit);
            Man_RalroLio man_ralrolio = new Man_RalroLio();
            list.Add(man_ralrolio);
        }
    }
}
