/*
 * Container of public, unchecked float arrays with no behaviour: one flow matrix and nine
 * one-dimensional arrays, all null until assigned.
 */
namespace CapacitaRotatorieLib
{
    public class GridBaseData
  {
      public float[,] _flowMatrix;
      public float[] _inMatrix;
      public float[] _angle;
      public float[] _geomSep;
      public float[] _geomEnt;
      public float[] _geomV;
      public float[] _geomE;
      public float[] _geomLsv;
      public float[] _geomRadIng;
      public float[] _geomAngIng;
  }
}
