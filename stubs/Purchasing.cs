// Stand-in for Unity IAP, the store's billing: nothing here asks a store and no run pays. Only a
// test's own call builds a bought Product.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; }

        public ProductDefinition(string id) => this.id = id;
    }

    public class Product
    {
        public ProductDefinition definition { get; }

        public Product(ProductDefinition definition) => this.definition = definition;
    }
}
