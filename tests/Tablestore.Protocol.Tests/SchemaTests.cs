/*
 * Checks that both schema files load and that each message class is bound both to the descriptor
 * at its position in its file and to a property for every field.
 */
using System;
using System.Linq;
using com.rallania.openservices.tablestore.core.protocol;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Descriptors;
using Xunit;

namespace Tablestore.Protocol.Tests {
  public class SchemaTests {
    [Fact]
    public void BothSchemasLoadWithEveryClassBoundAtItsPositionAndToItsProperties() {
      TablestoreSearch.RegisterAllExtensions(new ExtensionRegistry());
      TableStoreFilter.RegisterAllExtensions(new ExtensionRegistry());
      Assert.Equal("tablestore_search.proto", TablestoreSearch.Descriptor.Name);
      Assert.Equal("table_store_filter.proto", TableStoreFilter.Descriptor.Name);
      // Assert.Same checks identity: SearchRequest's accessor table must hold the file's own
      // descriptor object, at index 27 of the top-level messages.
      Assert.Same(TablestoreSearch.Descriptor.MessageTypes[27], new SearchRequest.Builder().Build().DescriptorForType);
      Assert.Equal("SearchRequest", TablestoreSearch.Descriptor.MessageTypes[27].Name);

      var messageClasses = typeof(TablestoreSearch).Assembly.GetTypes()
          .Where(type => type.BaseType != null && type.BaseType.IsGenericType
              && type.BaseType.GetGenericTypeDefinition() == typeof(GeneratedMessage<,>)).ToList();
      // Builders derive from GeneratedBuilder, so only message classes are counted; 46 is the 42
      // plus 4 top-level messages checked below.
      Assert.Equal(46, messageClasses.Count);
      // ToDictionary throws if two message classes share a name.
      var bound = messageClasses.ToDictionary(type => type.Name, type => {
        object empty = Activator.CreateInstance(type);
        // On an empty message, a read fails if a property name isn't in the accessor table or if
        // its default doesn't cast to the property's type.
        foreach (var property in type.GetProperties()) {
          property.GetValue(empty);  // each property reads the field bound to its name
        }
        return (MessageDescriptor) type.GetProperty("DescriptorForType").GetValue(empty);
      });
      foreach (var file in new[] { TablestoreSearch.Descriptor, TableStoreFilter.Descriptor }) {
        foreach (var descriptor in file.MessageTypes) {
          Assert.Same(descriptor, bound[descriptor.Name]);
        }
      }
      Assert.Equal(42, TablestoreSearch.Descriptor.MessageTypes.Count);
      Assert.Equal(4, TableStoreFilter.Descriptor.MessageTypes.Count);
    }
  }
}
