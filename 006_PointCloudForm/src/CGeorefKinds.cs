/*
 * Two georeferencing form kinds; neither adds anything to CGeorefForm, and each builds itself
 * through the parameterless base constructor.
 */
using System;

namespace PointCloudForm
{
    //********* Georeferenziazione
    public class CGeoref_zf : PointCloudForm.CGeorefForm
    {
        public CGeoref_zf()
            : base()
        { }
    }/*end class CGeoref_zf*/

    public class CGeoref_faro : PointCloudForm.CGeorefForm
    {
        public CGeoref_faro()
            : base()
        { }
    }/*end class CGeoref_faro*/
}
