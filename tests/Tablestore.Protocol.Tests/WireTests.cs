/*
 * Round-trips messages of both schemas through their builders and the wire bytes. It then checks
 * exact byte layouts, defaults of unset fields, required fields, skipping of unknown fields,
 * merging of message fields sent twice, and that built messages can't be changed. Nested queries
 * and filters travel as bytes fields, so each test parses them back one layer at a time with the
 * class their type names. Builders stay unbuilt while a repeated field is filled, since only a
 * builder's list can be added to.
 */
using System;
using System.Linq;
using com.rallania.openservices.tablestore.core.protocol;
using Google.Protobuf;
using Google.ProtocolBuffers;
using Xunit;
using ByteString = Google.ProtocolBuffers.ByteString;

namespace Tablestore.Protocol.Tests {
  public class WireTests {
    /// <summary>
    /// Wraps text as its UTF-8 bytes, for the bytes fields.
    /// </summary>
    private static ByteString Bytes(string text) {
      return ByteString.CopyFromUtf8(text);
    }

    /// <summary>
    /// Builds the Query wrapper: the nested query's type plus its serialized bytes, which the
    /// reader parses with the class that type names.
    /// </summary>
    private static Query Wrap(QueryType type, ByteString query) {
      return new Query.Builder { Type = type, Query_ = query }.Build();
    }

    [Fact]
    public void SearchRequestAndResponseComeBackWholeLayerByLayer() {
      // Left as a builder, because its repeated query lists are created on first read and can take
      // elements only before Build.
      var boolQuery = new BoolQuery.Builder { MinimumShouldMatch = 1 };
      boolQuery.MustQueriesList.Add(Wrap(QueryType.MATCH_QUERY,
          new MatchQuery.Builder { FieldName = "title", Text = "hello world", Operator = QueryOperator.AND }.Build().ToByteString()));
      boolQuery.FilterQueriesList.Add(Wrap(QueryType.TERM_QUERY,
          new TermQuery.Builder { FieldName = "tag", Term = Bytes("news") }.Build().ToByteString()));
      var geoSort = new GeoDistanceSort.Builder { FieldName = "location", Order = SortOrder.SORT_ORDER_DESC,
          Mode = SortMode.SORT_MODE_AVG, DistanceType = GeoDistanceType.GEO_DISTANCE_PLANE };
      // Points is a repeated string field, so each point is one element.
      geoSort.PointsList.Add("30,120");
      var sort = new Sort.Builder();
      sort.SorterList.Add(new Sorter.Builder { FieldSort = new FieldSort.Builder { FieldName = "year", Mode = SortMode.SORT_MODE_MAX }.Build() }.Build());
      sort.SorterList.Add(new Sorter.Builder { GeoDistanceSort = geoSort.Build() }.Build());
      // Limit = 0 still counts as set, so it is written to the wire and reads back as 0.
      var searchQuery = new SearchQuery.Builder { Limit = 0, GetTotalCount = true, Token = Bytes("page-2"),
          Query = Wrap(QueryType.BOOL_QUERY, boolQuery.Build().ToByteString()),
          Collapse = new Collapse.Builder { FieldName = "author" }.Build(), Sort = sort.Build() }.Build();
      var columns = new ColumnsToGet.Builder { ReturnType = ColumnReturnType.RETURN_SPECIFIED };
      columns.ColumnNamesList.Add("title");
      columns.ColumnNamesList.Add("year");
      // SearchQuery goes in as the search query's own bytes, while ColumnsToGet is a nested
      // message built in place.
      var request = new SearchRequest.Builder { TableName = "books", IndexName = "books_index",
          ColumnsToGet = columns.Build(), SearchQuery = searchQuery.ToByteString() };
      // Routing values form a repeated bytes field whose order survives the wire, which the check
      // on the second value relies on.
      request.RoutingValuesList.Add(Bytes("r1"));
      request.RoutingValuesList.Add(Bytes("r2"));

      // ParseFrom reads into a fresh builder and builds it, so a missing required field would
      // throw here.
      var requestBack = SearchRequest.ParseFrom(request.Build().ToByteArray());
      Assert.Equal("books", requestBack.TableName);
      Assert.Equal("books_index", requestBack.IndexName);
      Assert.Equal(ColumnReturnType.RETURN_SPECIFIED, requestBack.ColumnsToGet.ReturnType);
      Assert.Equal(new[] { "title", "year" }, requestBack.ColumnsToGet.ColumnNamesList);
      Assert.Equal(2, requestBack.RoutingValuesList.Count);
      Assert.Equal("r2", requestBack.RoutingValuesList[1].ToStringUtf8());

      var queryBack = SearchQuery.ParseFrom(requestBack.SearchQuery);
      Assert.Equal(0, queryBack.Limit);
      Assert.True(queryBack.GetTotalCount);
      Assert.Equal("page-2", queryBack.Token.ToStringUtf8());
      Assert.Equal("author", queryBack.Collapse.FieldName);
      Assert.Equal(QueryType.BOOL_QUERY, queryBack.Query.Type);
      // The bool query is a third layer: bytes inside the Query wrapper inside the search query.
      var boolBack = BoolQuery.ParseFrom(queryBack.Query.Query_);
      Assert.Equal(1, boolBack.MinimumShouldMatch);
      // ShouldQueriesList was never touched, so it reads as the empty read-only default list.
      Assert.Empty(boolBack.ShouldQueriesList);
      // Assert.Single both checks the count and returns the one element.
      var matchBack = MatchQuery.ParseFrom(Assert.Single(boolBack.MustQueriesList).Query_);
      Assert.Equal("hello world", matchBack.Text);
      Assert.Equal(QueryOperator.AND, matchBack.Operator);
      var filterQuery = Assert.Single(boolBack.FilterQueriesList);
      Assert.Equal(QueryType.TERM_QUERY, filterQuery.Type);
      Assert.Equal("news", TermQuery.ParseFrom(filterQuery.Query_).Term.ToStringUtf8());
      Assert.Equal(2, queryBack.Sort.SorterList.Count);
      Assert.Equal("year", queryBack.Sort.SorterList[0].FieldSort.FieldName);
      Assert.Equal(SortMode.SORT_MODE_MAX, queryBack.Sort.SorterList[0].FieldSort.Mode);
      var geoBack = queryBack.Sort.SorterList[1].GeoDistanceSort;
      Assert.Equal(new[] { "30,120" }, geoBack.PointsList);
      Assert.Equal(SortOrder.SORT_ORDER_DESC, geoBack.Order);
      Assert.Equal(GeoDistanceType.GEO_DISTANCE_PLANE, geoBack.DistanceType);

      // 5000000000 is above Int32.MaxValue (2147483647), so it comes back whole only through a
      // 64-bit write and read.
      var response = new SearchResponse.Builder { TotalHits = 5000000000L, IsAllSucceeded = true, NextToken = Bytes("next") };
      response.RowsList.Add(Bytes("row1"));
      response.RowsList.Add(Bytes("row2"));
      // The ByteString overload of ParseFrom takes a copy of the bytes and parses it as an array.
      var responseBack = SearchResponse.ParseFrom(response.Build().ToByteString());
      Assert.Equal(5000000000L, responseBack.TotalHits);
      Assert.True(responseBack.IsAllSucceeded);
      Assert.Equal("next", responseBack.NextToken.ToStringUtf8());
      Assert.Equal("row2", responseBack.RowsList[1].ToStringUtf8());
    }

    [Fact]
    public void SearchIndexRequestsAndResponsesComeBackWhole() {
      // A NESTED field schema holds its own field schemas, so the message nests its own type.
      var nested = new FieldSchema.Builder { FieldName = "authors", FieldType = FieldType.NESTED, IsArray = true };
      nested.FieldSchemasList.Add(new FieldSchema.Builder { FieldName = "name", FieldType = FieldType.TEXT,
          IndexOptions = IndexOptions.POSITIONS, Analyzer = "single_word", Index = true, Store = false }.Build());
      nested.FieldSchemasList.Add(new FieldSchema.Builder { FieldName = "age", FieldType = FieldType.LONG, DocValues = true }.Build());
      var setting = new IndexSetting.Builder { NumberOfShards = 1, RoutingPartitionSize = 2 };
      setting.RoutingFieldsList.Add("pk1");
      var indexSort = new Sort.Builder();
      indexSort.SorterList.Add(new Sorter.Builder { PkSort = new PrimaryKeySort.Builder { Order = SortOrder.SORT_ORDER_DESC }.Build() }.Build());
      // The schema builder is built twice, here and for the describe response; each Build copies
      // the values and freezes copies of the lists, so the two messages share no list.
      var schema = new IndexSchema.Builder { IndexSetting = setting.Build(), IndexSort = indexSort.Build() };
      schema.FieldSchemasList.Add(nested.Build());
      // Only index_name is shown to be required; a request built without it throws.
      var create = new CreateSearchIndexRequest.Builder { TableName = "books", IndexName = "books_index", Schema = schema.Build() }.Build();

      var createBack = CreateSearchIndexRequest.ParseFrom(create.ToByteArray());
      Assert.Equal("books_index", createBack.IndexName);
      var nestedBack = Assert.Single(createBack.Schema.FieldSchemasList);
      Assert.Equal(FieldType.NESTED, nestedBack.FieldType);
      Assert.True(nestedBack.IsArray);
      Assert.Equal(2, nestedBack.FieldSchemasList.Count);
      Assert.Equal(IndexOptions.POSITIONS, nestedBack.FieldSchemasList[0].IndexOptions);
      Assert.Equal("single_word", nestedBack.FieldSchemasList[0].Analyzer);
      Assert.True(nestedBack.FieldSchemasList[0].Index);
      Assert.True(nestedBack.FieldSchemasList[1].DocValues);
      Assert.Equal(new[] { "pk1" }, createBack.Schema.IndexSetting.RoutingFieldsList);
      Assert.Equal(2, createBack.Schema.IndexSetting.RoutingPartitionSize);
      Assert.Equal(SortOrder.SORT_ORDER_DESC, Assert.Single(createBack.Schema.IndexSort.SorterList).PkSort.Order);

      var list = new ListSearchIndexResponse.Builder();
      list.IndicesList.Add(new IndexInfo.Builder { TableName = "books", IndexName = "by_title" }.Build());
      list.IndicesList.Add(new IndexInfo.Builder { TableName = "books", IndexName = "by_year" }.Build());
      var listBack = ListSearchIndexResponse.ParseFrom(list.Build().ToByteArray());
      Assert.Equal(new[] { "by_title", "by_year" }, new[] { listBack.IndicesList[0].IndexName, listBack.IndicesList[1].IndexName });

      var describe = new DescribeSearchIndexResponse.Builder { Schema = schema.Build(),
          SyncStat = new SyncStat.Builder { SyncPhase = SyncPhase.INCR, CurrentSyncTimestamp = 1700000000000000L }.Build() }.Build();
      var describeBack = DescribeSearchIndexResponse.ParseFrom(describe.ToByteArray());
      Assert.Equal(SyncPhase.INCR, describeBack.SyncStat.SyncPhase);
      Assert.Equal(1700000000000000L, describeBack.SyncStat.CurrentSyncTimestamp);
      // Reads two levels into the nested schema, to its second field schema.
      Assert.Equal("age", describeBack.Schema.FieldSchemasList[0].FieldSchemasList[1].FieldName);
    }

    [Fact]
    public void CompositeFilterComesBackWhole() {
      // FilterIfMissing = false is set explicitly, so it is written and must come back false.
      var single = new SingleColumnValueFilter.Builder { Comparator = ComparatorType.CT_LESS_EQUAL, ColumnName = "year",
          ColumnValue = Bytes("2000"), FilterIfMissing = false, LatestVersionOnly = true }.Build();
      // A pagination filter built without Limit throws, so both fields are set here.
      var page = new ColumnPaginationFilter.Builder { Offset = 0, Limit = 10 }.Build();
      // Kept as a builder so sub-filters can be added; each one is a Filter wrapper holding its
      // type and bytes.
      var composite = new CompositeColumnValueFilter.Builder { Combinator = LogicalOperator.LO_AND };
      composite.SubFiltersList.Add(new Filter.Builder { Type = FilterType.FT_SINGLE_COLUMN_VALUE, Filter_ = single.ToByteString() }.Build());
      composite.SubFiltersList.Add(new Filter.Builder { Type = FilterType.FT_COLUMN_PAGINATION, Filter_ = page.ToByteString() }.Build());
      var filter = new Filter.Builder { Type = FilterType.FT_COMPOSITE_COLUMN_VALUE, Filter_ = composite.Build().ToByteString() }.Build();

      var filterBack = Filter.ParseFrom(filter.ToByteArray());
      Assert.Equal(FilterType.FT_COMPOSITE_COLUMN_VALUE, filterBack.Type);
      var compositeBack = CompositeColumnValueFilter.ParseFrom(filterBack.Filter_);
      Assert.Equal(LogicalOperator.LO_AND, compositeBack.Combinator);
      Assert.Equal(2, compositeBack.SubFiltersList.Count);
      var singleBack = SingleColumnValueFilter.ParseFrom(compositeBack.SubFiltersList[0].Filter_);
      Assert.Equal(ComparatorType.CT_LESS_EQUAL, singleBack.Comparator);
      Assert.Equal("year", singleBack.ColumnName);
      Assert.Equal("2000", singleBack.ColumnValue.ToStringUtf8());
      Assert.False(singleBack.FilterIfMissing);
      Assert.True(singleBack.LatestVersionOnly);
      Assert.Equal(FilterType.FT_COLUMN_PAGINATION, compositeBack.SubFiltersList[1].Type);
      var pageBack = ColumnPaginationFilter.ParseFrom(compositeBack.SubFiltersList[1].Filter_);
      Assert.Equal(0, pageBack.Offset);
      Assert.Equal(10, pageBack.Limit);
    }

    [Fact]
    public void FieldsAreWrittenInTheirWireForms() {
      // 0x0A is field 1 length-delimited (1<<3|2), then length 1 and 'a'; 0x20 is field 4 as a
      // varint (4<<3|0) with AND's number 2, and unset Text writes nothing. In the next check 0x19
      // is field 3 as fixed64 (3<<3|1), and 1.5 is 0x3FF8000000000000 written low byte first.
      Assert.Equal(new byte[] { 0x0A, 0x01, 0x61, 0x20, 0x02 },
          new MatchQuery.Builder { FieldName = "a", Operator = QueryOperator.AND }.Build().ToByteArray());
      // double as fixed64, little-endian
      Assert.Equal(new byte[] { 0x19, 0, 0, 0, 0, 0, 0, 0xF8, 0x3F },
          new GeoDistanceQuery.Builder { Distance = 1.5 }.Build().ToByteArray());
      // repeated fields unpacked: one tag an element
      var terms = new TermsQuery.Builder();
      terms.TermsList.Add(Bytes("x"));
      terms.TermsList.Add(Bytes("y"));
      // 0x12 is field 2 length-delimited (2<<3|2); each term gets its own tag, length 1 and byte.
      Assert.Equal(new byte[] { 0x12, 0x01, 0x78, 0x12, 0x01, 0x79 }, terms.Build().ToByteArray());
    }

    [Fact]
    public void OnlySetFieldsAreWrittenAndUnsetOnesReadAsTheirDefaults() {
      // Limit alone, set to 0, is written as tag 0x10 (field 2, varint) and value 0; an empty
      // builder writes nothing.
      Assert.Equal(new byte[] { 0x10, 0x00 }, new SearchQuery.Builder { Limit = 0 }.Build().ToByteArray());
      Assert.Empty(new SearchQuery.Builder().Build().ToByteArray());

      // Empty input parses to a message with no fields set, so every property reads its default.
      var unset = SearchQuery.ParseFrom(new byte[0]);
      Assert.Equal(0, unset.Limit);
      Assert.False(unset.GetTotalCount);
      Assert.Equal(0, unset.Token.Length);
      // The unset Query reads as an empty Query, whose Type reads the first value of its enum.
      Assert.Equal(QueryType.MATCH_QUERY, unset.Query.Type);
      // The unset Sort reads as an empty message, whose SorterList is the empty read-only default.
      Assert.Empty(unset.Sort.SorterList);
      Assert.Equal("", new MatchQuery.Builder().Build().FieldName);
      // An enum's default is its first value, here OR, not the AND (number 2) written earlier.
      Assert.Equal(QueryOperator.OR, new MatchQuery.Builder().Build().Operator);
    }

    [Fact]
    public void RequiredFieldsMustBeSetToBuildOrParse() {
      // The message lists schema field names, so index_name appears, and table_name, being set,
      // doesn't.
      var error = Assert.Throws<UninitializedMessageException>(() => new CreateSearchIndexRequest.Builder { TableName = "books" }.Build());
      Assert.Contains("index_name", error.Message);
      Assert.DoesNotContain("table_name", error.Message);
      // Offset alone isn't enough, since the pagination filter's Limit is required too.
      Assert.Throws<UninitializedMessageException>(() => new ColumnPaginationFilter.Builder { Offset = 0 }.Build());
      // Builds with only Combinator: the sub-filter list is repeated, and a repeated field is
      // never checked as required.
      Assert.NotNull(new CompositeColumnValueFilter.Builder { Combinator = LogicalOperator.LO_OR }.Build());

      // IndexInfo bytes are parsed as a CreateSearchIndexRequest. Nothing on the wire names the
      // message type and fields match only by number, so Build still finds index_name unset.
      byte[] onlyTable = new IndexInfo.Builder { TableName = "books" }.Build().ToByteArray();
      error = Assert.Throws<UninitializedMessageException>(() => CreateSearchIndexRequest.ParseFrom(onlyTable));
      Assert.Contains("index_name", error.Message);
    }

    [Fact]
    public void ParsingSkipsUnknownFieldsAndRefusesBadBytes() {
      // field 7 as a varint and field 9 length-delimited, around the known field_name = "a"
      var parsed = MatchQuery.ParseFrom(new byte[] { 0x38, 0x96, 0x01, 0x0A, 0x01, 0x61, 0x4A, 0x02, 0x01, 0x02, 0x20, 0x02 });
      // The unknown fields before and between the known ones are skipped by their tags; field_name
      // and operator (field 4, value 2) are still read.
      Assert.Equal("a", parsed.FieldName);
      Assert.Equal(QueryOperator.AND, parsed.Operator);

      byte[] whole = new MatchQuery.Builder { FieldName = "title", Text = "hello" }.Build().ToByteArray();
      // Dropping the last two bytes cuts the text field short, so its length prefix promises more
      // bytes than remain and the protobuf reader throws.
      Assert.Throws<InvalidProtocolBufferException>(() => MatchQuery.ParseFrom(whole[..^2]));
    }

    [Fact]
    public void AMessageFieldSentTwiceIsMergedAndAScalarOneTakesTheLastValue() {
      // The collection initializer adds through the builder's SorterList getter, which creates the
      // list on first read.
      var oneSorter = new Sort.Builder { SorterList = { new Sorter.Builder().Build() } }.Build();
      byte[] first = new SearchQuery.Builder { Limit = 10, Sort = oneSorter }.Build().ToByteArray();
      byte[] second = new SearchQuery.Builder { Limit = 20, Sort = oneSorter }.Build().ToByteArray();

      // A scalar read again replaces the earlier value, so Limit ends as 20. When Sort is read
      // again, its earlier bytes are joined to the new ones and parsed, so the two one-sorter
      // lists become one list of two.
      var merged = SearchQuery.ParseFrom(first.Concat(second).ToArray());
      Assert.Equal(20, merged.Limit);
      Assert.Equal(2, merged.Sort.SorterList.Count);
    }

    [Fact]
    public void BuiltMessagesDoNotChange() {
      var builder = new ColumnsToGet.Builder { ReturnType = ColumnReturnType.RETURN_SPECIFIED };
      builder.ColumnNamesList.Add("title");
      // Build copies the values array and freezes a copy of the list, so later builder changes
      // reach only the builder.
      var built = builder.Build();
      builder.ColumnNamesList.Add("year");
      builder.ReturnType = ColumnReturnType.RETURN_ALL;

      Assert.Equal(new[] { "title" }, built.ColumnNamesList);
      Assert.Equal(ColumnReturnType.RETURN_SPECIFIED, built.ReturnType);
      // The built message's list is read-only: both Add and the indexer's set throw.
      Assert.Throws<NotSupportedException>(() => built.ColumnNamesList.Add("year"));
      Assert.Throws<NotSupportedException>(() => built.ColumnNamesList[0] = "year");
      // An unset list reads as the read-only default, so adding to it throws as well.
      Assert.Throws<NotSupportedException>(() => new ColumnsToGet.Builder().Build().ColumnNamesList.Add("year"));
    }
  }
}
