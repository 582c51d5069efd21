/*
 * Checks that a fresh LicenseChecker with no licence reports nothing valid or active, that
 * SubscribtionDayEnd equals UnlimTime and GetTextInfo contains NetLicenzii, and that any code is
 * refused with the NotLicValid message.
 */
using System;
using Xunit;

namespace F4_PRO.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void LicenceCheckerRefusesWithoutALicence()
        {
            var checker = new LicenseChecker();
            Assert.False(checker.IsValid);
            Assert.False(checker.SubscribtionActive);
            Assert.False(checker.IsFeacherPRO);
            Assert.Equal(Properties.Resources.UnlimTime, checker.SubscribtionDayEnd);
            Assert.Contains(Properties.Resources.NetLicenzii, checker.GetTextInfo());
            var refused = Assert.Throws<InvalidOperationException>(() => checker.SetLicenseCode("ANY-CODE-1234"));
            Assert.Equal(Properties.Resources.NotLicValid, refused.Message);
            // Checked again after the throw: a refused code must leave the subscription switched
            // off.
            Assert.False(checker.SubscribtionActive);
        }
    }
}
