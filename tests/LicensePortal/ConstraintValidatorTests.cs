using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;
using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Helpers;
using Xunit;

namespace Replay.Tests.LicensePortal
{
    public class ConstraintValidatorTests
    {
        [Fact]
        public void ProductTypeDefaultOverridesTheGeneralDefault()
        {
            Assert.Equal(-1, ConstraintValidator.GetDefaultValueForProductType(ConstraintTypeDefinition.MaxMasterReplicationCores, ProductType.Essentials));
            Assert.Equal(0, ConstraintValidator.GetDefaultValueForProductType(ConstraintTypeDefinition.MaxMasterReplicationCores, ProductType.Software));
            Assert.Equal((int)RestrictionType.ManualDisabled, ConstraintValidator.GetDefaultValueForProductType(ConstraintTypeDefinition.ExchangeLogTruncationRestriction, ProductType.DL1300));
            Assert.Equal((int)RestrictionType.Enabled, ConstraintValidator.GetDefaultValueForProductType(ConstraintTypeDefinition.ExchangeLogTruncationRestriction, ProductType.Software));
        }
    }
}
