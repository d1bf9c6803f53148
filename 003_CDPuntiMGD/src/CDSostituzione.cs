using System;
using System.Collections.Generic;
using Quatania.CADInterfaceMgd;

namespace CDPuntiMGD
{
    /// <summary>
    /// Impostazioni della sostituzione di punti o blocchi con punti quotati.
    /// </summary>
    public class CDSostituzione
    {
        private String nomeBlocco = "";
        private CADDatoArrayMgd attTag;
        private Dictionary<int, String> attTagAssociation = new Dictionary<int, String>();
        private int blkNumini = 1;
        private int pntNumini = 1;
        private bool soloPunti;

        /// <summary>Blocco da sostituire; "" = i punti (POINT).</summary>
        public String NomeBlocco { get { return nomeBlocco; } set { nomeBlocco = value; } }

        /// <summary>Tag degli attributi del blocco scelto.</summary>
        public CADDatoArrayMgd AttTag { get { return attTag; } set { attTag = value; } }

        /// <summary>Tag associato a 0 nome, 1 codice, 2 quota, 3 descrizione.</summary>
        public Dictionary<int, String> AttTagAssociation { get { return attTagAssociation; } }

        public int BlkNumini { get { return blkNumini; } set { blkNumini = value; } }
        public int PntNumini { get { return pntNumini; } set { pntNumini = value; } }

        /// <summary>Punti o blocchi senza attributi.</summary>
        public bool SoloPunti { get { return soloPunti; } set { soloPunti = value; } }
    }
}
