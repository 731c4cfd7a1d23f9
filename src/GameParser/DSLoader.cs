/*
 * Callback delegate types for loading: one DSFile, a DSFile list, a parser result, or parsed
 * binaries.
 */
using UnityEngine;
using System.Collections.Generic;
//--------------------------------------------------
namespace GameParser
{
  public delegate void DsLoadedDS(DSFile Ds);
  public delegate void DsLoadedDSList(List<DSFile> Ds);
  public delegate void DsLoadSuccessCallback(FParserResult Result);
  public delegate void DsLoadedParserInfos(FParserBinarys Parsing);
}
