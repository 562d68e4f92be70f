#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.rallania.openservices.tablestore.core.protocol {
  /// <summary>
  /// The debugger steps over this class instead of into it, so breakpoints in the static
  /// constructor need that behaviour turned off.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class TableStoreFilter {
    #region Static variables
    /// <summary>
    /// These eight fields stay null until the assigner delegate in the static constructor runs, and
    /// the four message classes below read them through InternalFieldAccessors.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_rallania_openservices_tablestore_core_protocol_SingleColumnValueFilter__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.rallania.openservices.tablestore.core.protocol.SingleColumnValueFilter, global::com.rallania.openservices.tablestore.core.protocol.SingleColumnValueFilter.Builder> internal__static_com_rallania_openservices_tablestore_core_protocol_SingleColumnValueFilter__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_rallania_openservices_tablestore_core_protocol_CompositeColumnValueFilter__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.rallania.openservices.tablestore.core.protocol.CompositeColumnValueFilter, global::com.rallania.openservices.tablestore.core.protocol.CompositeColumnValueFilter.Builder> internal__static_com_rallania_openservices_tablestore_core_protocol_CompositeColumnValueFilter__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_rallania_openservices_tablestore_core_protocol_ColumnPaginationFilter__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.rallania.openservices.tablestore.core.protocol.ColumnPaginationFilter, global::com.rallania.openservices.tablestore.core.protocol.ColumnPaginationFilter.Builder> internal__static_com_rallania_openservices_tablestore_core_protocol_ColumnPaginationFilter__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_rallania_openservices_tablestore_core_protocol_Filter__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.rallania.openservices.tablestore.core.protocol.Filter, global::com.rallania.openservices.tablestore.core.protocol.Filter.Builder> internal__static_com_rallania_openservices_tablestore_core_protocol_Filter__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// No extensions are declared here, so this adds nothing to the registry it is given.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    /// <summary>
    /// Returns the root descriptor stored by the assigner; because reading it runs the static
    /// constructor first, it is set by the time any caller sees it.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbd::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per AppDomain, on first use of the class or of any message type that reads its
    /// static fields.
    /// </summary>
    static TableStoreFilter() {
      // The Base64 text is a serialized file descriptor; it must stay byte-for-byte as is, because
      // the message indexes and field names below depend on its contents.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat("Chh0YWJsZV9zdG9yZV9maWx0ZXIucHJvdG8SMmNvbS5hbGlj",
          "bG91ZC5vcGVuc2VydmljZXMudGFibGVzdG9yZS5jb3JlLnByb3RvY29sItQB",
          "ChdTaW5nbGVDb2x1bW5WYWx1ZUZpbHRlchJWCgpjb21wYXJhdG9yGAEgAigO",
          "MkIuY29tLmFsaWNsb3VkLm9wZW5zZXJ2aWNlcy50YWJsZXN0b3JlLmNvcmUu",
          "cHJvdG9jb2wuQ29tcGFyYXRvclR5cGUSEwoLY29sdW1uX25hbWUYAiACKAkS",
          "FAoMY29sdW1uX3ZhbHVlGAMgAigMEhkKEWZpbHRlcl9pZl9taXNzaW5nGAQg",
          "AigIEhsKE2xhdGVzdF92ZXJzaW9uX29ubHkYBSACKAgixgEKGkNvbXBvc2l0",
          "ZUNvbHVtblZhbHVlRmlsdGVyElcKCmNvbWJpbmF0b3IYASACKA4yQy5jb20u",
          "YWxpY2xvdWQub3BlbnNlcnZpY2VzLnRhYmxlc3RvcmUuY29yZS5wcm90b2Nv",
          "bC5Mb2dpY2FsT3BlcmF0b3ISTwoLc3ViX2ZpbHRlcnMYAiADKAsyOi5jb20u",
          "YWxpY2xvdWQub3BlbnNlcnZpY2VzLnRhYmxlc3RvcmUuY29yZS5wcm90b2Nv",
          "bC5GaWx0ZXIiNwoWQ29sdW1uUGFnaW5hdGlvbkZpbHRlchIOCgZvZmZzZXQY",
          "ASACKAUSDQoFbGltaXQYAiACKAUiZgoGRmlsdGVyEkwKBHR5cGUYASACKA4y",
          "Pi5jb20uYWxpY2xvdWQub3BlbnNlcnZpY2VzLnRhYmxlc3RvcmUuY29yZS5w",
          "cm90b2NvbC5GaWx0ZXJUeXBlEg4KBmZpbHRlchgCIAIoDCphCgpGaWx0ZXJU",
          "eXBlEhoKFkZUX1NJTkdMRV9DT0xVTU5fVkFMVUUQARIdChlGVF9DT01QT1NJ",
          "VEVfQ09MVU1OX1ZBTFVFEAISGAoURlRfQ09MVU1OX1BBR0lOQVRJT04QAyqA",
          "AQoOQ29tcGFyYXRvclR5cGUSDAoIQ1RfRVFVQUwQARIQCgxDVF9OT1RfRVFV",
          "QUwQAhITCg9DVF9HUkVBVEVSX1RIQU4QAxIUChBDVF9HUkVBVEVSX0VRVUFM",
          "EAQSEAoMQ1RfTEVTU19USEFOEAUSEQoNQ1RfTEVTU19FUVVBTBAGKjQKD0xv",
          "Z2ljYWxPcGVyYXRvchIKCgZMT19OT1QQARIKCgZMT19BTkQQAhIJCgVMT19P",
          "UhAD"));
      // The runtime calls this delegate after it has built the FileDescriptor from the bytes, so
      // Descriptor is usable inside it from the first line on.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        descriptor = root;
        // MessageTypes follows the order of messages in the descriptor data: index 0 to 3 here map
        // to SingleColumnValueFilter, CompositeColumnValueFilter, ColumnPaginationFilter and
        // Filter, and changing either side alone would bind a class to the wrong message.
        internal__static_com_rallania_openservices_tablestore_core_protocol_SingleColumnValueFilter__Descriptor = Descriptor.MessageTypes[0];
        // The property names are matched to the descriptor's fields in order, so this array must
        // list the five fields in the same order as the message defines them.
        internal__static_com_rallania_openservices_tablestore_core_protocol_SingleColumnValueFilter__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.rallania.openservices.tablestore.core.protocol.SingleColumnValueFilter, global::com.rallania.openservices.tablestore.core.protocol.SingleColumnValueFilter.Builder>(internal__static_com_rallania_openservices_tablestore_core_protocol_SingleColumnValueFilter__Descriptor,
                new string[] { "Comparator", "ColumnName", "ColumnValue", "FilterIfMissing", "LatestVersionOnly", });
        internal__static_com_rallania_openservices_tablestore_core_protocol_CompositeColumnValueFilter__Descriptor = Descriptor.MessageTypes[1];
        internal__static_com_rallania_openservices_tablestore_core_protocol_CompositeColumnValueFilter__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.rallania.openservices.tablestore.core.protocol.CompositeColumnValueFilter, global::com.rallania.openservices.tablestore.core.protocol.CompositeColumnValueFilter.Builder>(internal__static_com_rallania_openservices_tablestore_core_protocol_CompositeColumnValueFilter__Descriptor,
                new string[] { "Combinator", "SubFilters", });
        internal__static_com_rallania_openservices_tablestore_core_protocol_ColumnPaginationFilter__Descriptor = Descriptor.MessageTypes[2];
        internal__static_com_rallania_openservices_tablestore_core_protocol_ColumnPaginationFilter__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.rallania.openservices.tablestore.core.protocol.ColumnPaginationFilter, global::com.rallania.openservices.tablestore.core.protocol.ColumnPaginationFilter.Builder>(internal__static_com_rallania_openservices_tablestore_core_protocol_ColumnPaginationFilter__Descriptor,
                new string[] { "Offset", "Limit", });
        internal__static_com_rallania_openservices_tablestore_core_protocol_Filter__Descriptor = Descriptor.MessageTypes[3];
        internal__static_com_rallania_openservices_tablestore_core_protocol_Filter__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.rallania.openservices.tablestore.core.protocol.Filter, global::com.rallania.openservices.tablestore.core.protocol.Filter.Builder>(internal__static_com_rallania_openservices_tablestore_core_protocol_Filter__Descriptor,
                new string[] { "Type", "Filter_", });
        // Returning null supplies no extension registry to the runtime.
        return null;
      };
      // The empty array means this descriptor depends on no other file descriptors.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          }, assigner);
    }
    #endregion
  }

  #region Enums
  /// <summary>
  /// The three values line up by name with the three filter message types, and there is no zero
  /// member, so default(FilterType) is 0, which names no member.
  /// </summary>
  public enum FilterType {
    FT_SINGLE_COLUMN_VALUE = 1,
    FT_COMPOSITE_COLUMN_VALUE = 2,
    FT_COLUMN_PAGINATION = 3
  }

  /// <summary>
  /// Six comparison kinds numbered 1 to 6; as with the other enums here, a value of 0 does not name
  /// any member.
  /// </summary>
  public enum ComparatorType {
    CT_EQUAL = 1,
    CT_NOT_EQUAL = 2,
    CT_GREATER_THAN = 3,
    CT_GREATER_EQUAL = 4,
    CT_LESS_THAN = 5,
    CT_LESS_EQUAL = 6
  }

  /// <summary>
  /// Numbered 1 to 3 and used as the combinator of CompositeColumnValueFilter.
  /// </summary>
  public enum LogicalOperator {
    LO_NOT = 1,
    LO_AND = 2,
    LO_OR = 3
  }
  #endregion

  #region Filters
  public sealed partial class SingleColumnValueFilter : pb::GeneratedMessage<SingleColumnValueFilter, SingleColumnValueFilter.Builder> {
    /// <summary>
    /// Hands the runtime the table built in TableStoreFilter's static constructor; reading it
    /// triggers that constructor if it has not run yet.
    /// </summary>
    protected override pb::FieldAccess.FieldAccessorTable<SingleColumnValueFilter, Builder> InternalFieldAccessors {
      get { return TableStoreFilter.internal__static_com_rallania_openservices_tablestore_core_protocol_SingleColumnValueFilter__FieldAccessorTable; }
    }
    /// <summary>
    /// The message exposes only getters; to change a value, use the nested Builder, which has a
    /// setter for each of the same fields.
    /// </summary>
    public ComparatorType Comparator { get { return Get<ComparatorType>(); } }
    public string ColumnName { get { return Get<string>(); } }
    public pb::ByteString ColumnValue { get { return Get<pb::ByteString>(); } }
    public bool FilterIfMissing { get { return Get<bool>(); } }
    public bool LatestVersionOnly { get { return Get<bool>(); } }

    public sealed partial class Builder : pb::GeneratedBuilder<SingleColumnValueFilter, Builder> {
      /// <summary>
      /// Each setter passes its value to Set, and the getter reads it back through Get with the
      /// same type.
      /// </summary>
      public ComparatorType Comparator { get { return Get<ComparatorType>(); } set { Set(value); } }
      public string ColumnName { get { return Get<string>(); } set { Set(value); } }
      public pb::ByteString ColumnValue { get { return Get<pb::ByteString>(); } set { Set(value); } }
      public bool FilterIfMissing { get { return Get<bool>(); } set { Set(value); } }
      public bool LatestVersionOnly { get { return Get<bool>(); } set { Set(value); } }
    }
  }

  public sealed partial class CompositeColumnValueFilter : pb::GeneratedMessage<CompositeColumnValueFilter, CompositeColumnValueFilter.Builder> {
    protected override pb::FieldAccess.FieldAccessorTable<CompositeColumnValueFilter, Builder> InternalFieldAccessors {
      get { return TableStoreFilter.internal__static_com_rallania_openservices_tablestore_core_protocol_CompositeColumnValueFilter__FieldAccessorTable; }
    }
    public LogicalOperator Combinator { get { return Get<LogicalOperator>(); } }
    /// <summary>
    /// Each entry is a Filter wrapper rather than a concrete filter, so a sub-filter may itself
    /// hold a composite filter in its payload.
    /// </summary>
    public scg::IList<Filter> SubFiltersList { get { return Get<scg::IList<Filter>>(); } }

    public sealed partial class Builder : pb::GeneratedBuilder<CompositeColumnValueFilter, Builder> {
      public LogicalOperator Combinator { get { return Get<LogicalOperator>(); } set { Set(value); } }
      /// <summary>
      /// The builder exposes a PopsicleList with no setter, so sub-filters are added to the list in
      /// place rather than assigned as a whole.
      /// </summary>
      public pbc::PopsicleList<Filter> SubFiltersList { get { return Get<pbc::PopsicleList<Filter>>(); } }
    }
  }

  public sealed partial class ColumnPaginationFilter : pb::GeneratedMessage<ColumnPaginationFilter, ColumnPaginationFilter.Builder> {
    protected override pb::FieldAccess.FieldAccessorTable<ColumnPaginationFilter, Builder> InternalFieldAccessors {
      get { return TableStoreFilter.internal__static_com_rallania_openservices_tablestore_core_protocol_ColumnPaginationFilter__FieldAccessorTable; }
    }
    /// <summary>
    /// Both fields are plain ints with no range check in this code, so negative or zero values
    /// reach the message unchanged.
    /// </summary>
    public int Offset { get { return Get<int>(); } }
    public int Limit { get { return Get<int>(); } }

    public sealed partial class Builder : pb::GeneratedBuilder<ColumnPaginationFilter, Builder> {
      public int Offset { get { return Get<int>(); } set { Set(value); } }
      public int Limit { get { return Get<int>(); } set { Set(value); } }
    }
  }

  public sealed partial class Filter : pb::GeneratedMessage<Filter, Filter.Builder> {
    protected override pb::FieldAccess.FieldAccessorTable<Filter, Builder> InternalFieldAccessors {
      get { return TableStoreFilter.internal__static_com_rallania_openservices_tablestore_core_protocol_Filter__FieldAccessorTable; }
    }
    /// <summary>
    /// Type tells which filter kind the payload holds, but nothing here checks that the two agree.
    /// </summary>
    public FilterType Type { get { return Get<FilterType>(); } }
    /// <summary>
    /// The payload is kept as raw bytes, so encoding a filter before setting it, and parsing it
    /// again after reading, is left to the caller.
    /// </summary>
    public pb::ByteString Filter_ { get { return Get<pb::ByteString>(); } }

    public sealed partial class Builder : pb::GeneratedBuilder<Filter, Builder> {
      public FilterType Type { get { return Get<FilterType>(); } set { Set(value); } }
      public pb::ByteString Filter_ { get { return Get<pb::ByteString>(); } set { Set(value); } }
    }
  }
  #endregion

}

#endregion Designer generated code
