using System.Windows.Forms;
using Quatania.ProjectManager;

namespace Quatania.ge_exp {
    public enum Language {

        /// <summary>
        /// English is implicitly 2; 0 names no member.
        /// </summary>
        Italian = 1,
        English,
    }//End enum

}//End namespace
