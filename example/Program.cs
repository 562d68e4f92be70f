// One short example of a caller: a search request and a filter, written to bytes and parsed back.
using System;
using com.rallania.openservices.tablestore.core.protocol;
using Google.ProtocolBuffers;

// Query carries the nested query only as bytes, so the match query is serialized first, and Type
// names which message those bytes hold.
var match = new MatchQuery.Builder { FieldName = "title", Text = "hello", Operator = QueryOperator.AND }.Build();
var searchQuery = new SearchQuery.Builder { Limit = 10, GetTotalCount = true,
    Query = new Query.Builder { Type = QueryType.MATCH_QUERY, Query_ = match.ToByteString() }.Build() }.Build();
// SearchQuery is itself a bytes field of the request, so the search query is serialized again
// before the request takes it.
var request = new SearchRequest.Builder { TableName = "books", IndexName = "books_index",
    SearchQuery = searchQuery.ToByteString() }.Build();

byte[] requestBytes = request.ToByteArray();
Console.WriteLine("SearchRequest: " + Convert.ToHexString(requestBytes));
// Parsing goes back one layer at a time. Each bytes field is parsed with the class the caller
// knows it holds, since nothing in the bytes names that class.
var requestBack = SearchRequest.ParseFrom(requestBytes);
var queryBack = SearchQuery.ParseFrom(requestBack.SearchQuery);
var matchBack = MatchQuery.ParseFrom(queryBack.Query.Query_);
Console.WriteLine($"  table {requestBack.TableName}, index {requestBack.IndexName}, limit {queryBack.Limit}, " +
    $"total count {queryBack.GetTotalCount}, {queryBack.Query.Type} on {matchBack.FieldName}: " +
    $"\"{matchBack.Text}\" ({matchBack.Operator})");

// ColumnValue is the UTF-8 text "2000" as bytes, not an encoded number.
var single = new SingleColumnValueFilter.Builder { Comparator = ComparatorType.CT_GREATER_EQUAL, ColumnName = "year",
    ColumnValue = ByteString.CopyFromUtf8("2000"), FilterIfMissing = true, LatestVersionOnly = true }.Build();
// Filter wraps its concrete filter the same way Query does: a type plus that filter's bytes.
var filter = new Filter.Builder { Type = FilterType.FT_SINGLE_COLUMN_VALUE, Filter_ = single.ToByteString() }.Build();

byte[] filterBytes = filter.ToByteArray();
Console.WriteLine("Filter: " + Convert.ToHexString(filterBytes));
var filterBack = Filter.ParseFrom(filterBytes);
var singleBack = SingleColumnValueFilter.ParseFrom(filterBack.Filter_);
Console.WriteLine($"  {filterBack.Type}: {singleBack.ColumnName} {singleBack.Comparator} " +
    $"{singleBack.ColumnValue.ToStringUtf8()}, filter if missing {singleBack.FilterIfMissing}, " +
    $"latest version only {singleBack.LatestVersionOnly}");
