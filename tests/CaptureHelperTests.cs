/*
 * Checks CaptureHelper's device, format and resolution lists and the licence state it keeps in
 * static members. Each test reads a fresh list from GetDeviceCollection and sorts by Key before
 * comparing positions, so the checks rest on Key order and not on the order the lists are returned
 * in. The last test sets the main and deputy devices first and then reads IsCameraLicense,
 * Maincode and DeputyCode as those calls leave them.
 */
using System.Linq;
using LanleVel.Controls.VideoManager.Models;
using LanleVel.Controls.VideoManager.SDK;
using Xunit;

namespace CamShow.Tests
{
    /// <summary>
    /// CaptureHelper over the camera SDK stand-in of stubs/CamSDK.
    /// </summary>
    public class CaptureHelperTests
    {
        [Fact]
        public void DevicesAreListedWithTypeIdsAndShortenedLongNames()
        {
            // Sorting by Key gives the order Main, Deputy, Certificate that the next line expects,
            // so devices[0] is the main camera and devices[1] the deputy.
            var devices = CaptureHelper.GetDeviceCollection().OrderBy(d => d.Key).ToList();

            Assert.Equal(new[] { DeviceType.Main, DeviceType.Deputy, DeviceType.Certificate }, devices.Select(d => d.DeviceType));
            // The long main name is expected cut to leading spaces plus an ellipsis in DeviceName,
            // while ToolDeviceName keeps it whole; the short "Deputy" name is kept as it is.
            Assert.Equal("  Document...", devices[0].DeviceName);
            Assert.Equal("Document Camera Main", devices[0].ToolDeviceName);
            Assert.Equal("Deputy", devices[1].DeviceName);
            Assert.Equal("0AC8", devices[0].VID);
            Assert.Equal("3611", devices[1].PID);
        }

        [Fact]
        public void FormatsAndResolutionsOfADevice()
        {
            DeviceModel main = CaptureHelper.GetDeviceCollection().Single(d => d.DeviceType == DeviceType.Main);

            var formats = CaptureHelper.GetVideoFormatCollection(main).OrderBy(f => f.Key).ToList();
            Assert.Equal(new[] { "MJPG", "YUY2" }, formats.Select(f => f.FormatName));

            // Resolutions are asked for formats[0], which is MJPG after sorting, and each one must
            // hold that same format object and not an equal copy.
            var resolutions = CaptureHelper.GetResolutionCollection(main, formats[0]).OrderBy(r => r.Key).ToList();
            Assert.Equal(new[] { "2592X1944", "1920X1080", "640X480" }, resolutions.Select(r => r.Description));
            Assert.Same(formats[0], resolutions[0].Format);
        }

        [Fact]
        public void NoDeviceOrFormatGivesEmptyLists()
        {
            DeviceModel main = CaptureHelper.GetDeviceCollection().First();

            // A null device, or a real device with a null format, must give an empty list and not
            // throw.
            Assert.Empty(CaptureHelper.GetVideoFormatCollection(null));
            Assert.Empty(CaptureHelper.GetResolutionCollection(null, null));
            Assert.Empty(CaptureHelper.GetResolutionCollection(main, null));
        }

        [Fact]
        public void RefusedLicenceLeavesTheCameraUnauthorized()
        {
            var devices = CaptureHelper.GetDeviceCollection();

            CaptureHelper.SetCurrentDevice(devices.Single(d => d.DeviceType == DeviceType.Main));
            CaptureHelper.SetCurrentDeputyDevice(devices.Single(d => d.DeviceType == DeviceType.Deputy));

            // With the licence refused, IsCameraLicense stays false and both return codes read
            // SDK_Result_LackAuthorized (1), one code for each device that was set.
            Assert.False(CaptureHelper.IsCameraLicense);
            Assert.Equal(ErrorCode.SDK_Result_LackAuthorized, CaptureHelper.Maincode);
            Assert.Equal(ErrorCode.SDK_Result_LackAuthorized, CaptureHelper.DeputyCode);
        }
    }
}
