/*
 * Declares the protobuf enum of aggregator kinds for DistProc.Aggregation. Each member's
 * OriginalName attribute holds the schema name that Google.Protobuf reflection and JSON formatting
 * use for it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace DistProc.Aggregation {

  #region Enums
  /// <summary>
  /// Types of aggregators.
  /// </summary>
  public enum AggregatorType {
    /// <summary>
    /// Zero is the value a field of this enum reads as when unset, so a message that never names an
    /// aggregator maps here.
    /// </summary>
    [pbr::OriginalName("AGGREGATOR_TYPE_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Named kinds run from 100 to 122 with no gaps. These numbers are what goes on the wire, so
    /// changing one would misread stored or sent messages.
    /// </summary>
    [pbr::OriginalName("SUM")] Sum = 100,
    [pbr::OriginalName("RESERVOIR_SAMPLE")] ReservoirSample = 101,
    [pbr::OriginalName("MP_QUANTILE")] MpQuantile = 102,
    [pbr::OriginalName("BOOTSTRAP_SUM")] BootstrapSum = 103,
    [pbr::OriginalName("MAX")] Max = 104,
    [pbr::OriginalName("MIN")] Min = 105,
    [pbr::OriginalName("SET")] Set = 106,
    [pbr::OriginalName("WEIGHTED_SAMPLE")] WeightedSample = 107,
    [pbr::OriginalName("MINCOUNT_UNIQUE")] MincountUnique = 108,
    [pbr::OriginalName("HYPERLOGLOG_UNIQUE")] HyperloglogUnique = 109,
    [pbr::OriginalName("CMS_MOST_FREQUENT")] CmsMostFrequent = 110,
    [pbr::OriginalName("VARIANCE")] Variance = 111,
    [pbr::OriginalName("HYPERLOGLOG_PLUS_UNIQUE")] HyperloglogPlusUnique = 112,
    [pbr::OriginalName("KLL_QUANTILES")] KllQuantiles = 113,
    [pbr::OriginalName("FAST_AGMS_JOIN")] FastAgmsJoin = 114,
    [pbr::OriginalName("KHYPERLOGLOG")] Khyperloglog = 115,
    [pbr::OriginalName("WEIGHTED_VARIANCE")] WeightedVariance = 116,
    [pbr::OriginalName("IBLT")] Iblt = 117,
    [pbr::OriginalName("HYPERLOGLOG_DIM_UNIQUE")] HyperloglogDimUnique = 118,
    [pbr::OriginalName("HYPERMINHASH")] Hyperminhash = 119,
    [pbr::OriginalName("D3A_UNIQUE")] D3AUnique = 120,
    [pbr::OriginalName("D4M_QUANTILES")] D4MQuantiles = 121,
    /// <summary>
    /// A new kind needs an unused number, such as 123, and an OriginalName that matches its schema
    /// name.
    /// </summary>
    [pbr::OriginalName("FREQUENCY_COUNTING")] FrequencyCounting = 122,
  }

  #endregion

}

#endregion Designer generated code
