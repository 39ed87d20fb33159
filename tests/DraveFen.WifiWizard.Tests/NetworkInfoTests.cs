/*
 * Writes Wi-Fi settings into a 3072-byte memory image through BuildWpaSettings and reads them back
 * with ParseWpaSettings. Both use the same TypeDescriptor size. The tests check that writing then
 * reading keeps every field, that a new write leaves nothing of an earlier longer block, and that
 * an empty list leaves memory untouched. The last test covers the key check WpaPskEmpty.
 */
using System.Collections.Generic;
using DraveFen.SDK.DraveFenIO;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// The Wi-Fi block of an LTC logger: what BuildWpaSettings writes, ParseWpaSettings reads back.
    /// </summary>
    public class NetworkInfoTests
    {
        /// <summary>
        /// Writes the settings into the given list in place and returns that same list, so a caller
        /// can reuse a buffer that already holds a block.
        /// </summary>
        private static List<byte> Build(List<byte> memory, params WPASetting[] settings)
        {
            NetworkInfo info = new NetworkInfo();
            info.WPASettings.AddRange(settings);
            // BuildWpaSettings must report success even when the settings list is empty.
            Assert.True(info.BuildWpaSettings(new TypeDescriptor(3072, false), memory));
            return memory;
        }

        [Theory]
        [InlineData(WIFI_AUTH_METHOD.WIFI_AUTH_PEAP, "LabNet", "", "labpass99")]
        [InlineData(WIFI_AUTH_METHOD.WIFI_AUTH_EAP_TLS, "CorpNet", "field.user", "tls-secret")]
        [InlineData(WIFI_AUTH_METHOD.WIFI_AUTH_OPEN, "GuestNet", "", "")]
        public void A_written_setting_reads_back_unchanged(WIFI_AUTH_METHOD method, string ssid, string username, string password)
        {
            // Each row uses a different auth method with a different mix of empty and filled
            // username and password, so empty fields must also come back as empty strings.
            List<byte> memory = Build(new List<byte>(new byte[3072]), new WPASetting { AuthMethod = method, SSID = ssid, Username = username, Password = password });

            NetworkInfo read = new NetworkInfo();
            Assert.True(read.ParseWpaSettings(new TypeDescriptor(3072, false), memory));

            WPASetting setting = Assert.Single(read.WPASettings);
            Assert.Equal(new object[] { method, ssid, username, password }, new object[] { setting.AuthMethod, setting.SSID, setting.Username, setting.Password });
        }

        [Fact]
        public void A_shorter_block_leaves_no_trace_of_a_longer_one_before_it()
        {
            WPASetting shorter = new WPASetting { AuthMethod = WIFI_AUTH_METHOD.WIFI_AUTH_OPEN, SSID = "AB" };
            List<byte> reused = Build(new List<byte>(new byte[3072]), new WPASetting { AuthMethod = WIFI_AUTH_METHOD.WIFI_AUTH_EAP_TLS, SSID = "A-Much-Longer-Network", Username = "someone", Password = "a-long-password" });

            // Writing the short block over the long one must give the same bytes as writing it
            // into zeros, so every leftover byte of the longer SSID, username and password must be
            // cleared.
            Assert.Equal(Build(new List<byte>(new byte[3072]), shorter), Build(reused, shorter));
        }

        [Fact]
        public void An_empty_settings_list_writes_nothing()
        {
            byte[] before = new byte[3072];
            for (int i = 0; i < before.Length; i++)
            {
                // The cast keeps only the low byte, so the pattern wraps at 256 and almost no byte
                // is zero. Any write would change it.
                before[i] = (byte)(i * 7 + 1);
            }

            Assert.Equal(before, Build(new List<byte>(before)).ToArray());
        }

        [Theory]
        [InlineData(new byte[0], true)]
        [InlineData(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 }, true)]
        [InlineData(new byte[] { 0, 0, 0, 0, 0, 0, 0, 1 }, false)]
        public void WpaPskEmpty_is_true_only_for_an_empty_or_all_zero_key(byte[] key, bool empty)
        {
            NetworkInfo info = new NetworkInfo();
            info.WPASettings.Add(new WPASetting { WpaPsk = key });

            Assert.Equal(empty, info.WpaPskEmpty());
        }
    }
}
