using Solvovo.Foundations.FoundationBlocks;
using Xunit;

namespace Solvovo.Foundations.Tests
{
    public class GenericUtilsTests
    {
        [Fact]
        public void NamesAreCasedForCode()
        {
            Assert.Equal("CustomerOrder", "customer order".GetPascalCaseName());
            Assert.Equal("customerOrder", GenericUtils.GetCamelCaseName("customer_order"));
            Assert.Equal("Customer Order", "customerOrder".GetPascalCaseNameWithSpaces());
            Assert.Equal("\t\t", GenericUtils.GetTabStops(2));
        }

        [Fact]
        public void ParentSeesOneToManyAsManyToOne()
        {
            Thing order = new Thing("Order");
            Thing line = new Thing("Line");
            order.Id = System.Guid.NewGuid();
            line.Id = System.Guid.NewGuid();
            Relation relation = new Relation(order, line, "Lines", RelationType.OneToMany, false);

            Assert.Equal(RelationType.ManyToOne, GenericUtils.GetRelationType(order, relation));
            Assert.Equal(RelationType.OneToMany, GenericUtils.GetRelationType(line, relation));
            Assert.True(GenericUtils.IsManyToOne(order, relation));
            Assert.Same(line, GenericUtils.GetRelatedThing(order, relation));
            Assert.Same(order, GenericUtils.GetRelatedThing(line, relation));
        }
    }
}
