/*
 * Keeps miner settings profiles in Profile.ini, with one INI section per profile name and one key
 * per setting. At startup the combo box lists the section names, and picking one copies its six
 * stored values into the text boxes. Save As opens a modal naming dialog. SaveAs writes the
 * current text box values under the given name, logs it, reloads the list and selects the new
 * profile, which refills the boxes through the selection handler.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace EzWatcherClient
{
    public partial class MainWindow : Window
    {
        public const bool _IS_DEBUG = false;

        // 프로파일 저장 파일 (Section = ProfileName)
        private IniFile profileIni = new IniFile(Directory.GetCurrentDirectory() + @"\Profile.ini");

        public MainWindow()
        {
            InitializeComponent();
            LoadProfileNames();
        }

        // 프로파일 목록 읽어오기
        private void LoadProfileNames()
        {
            // Empty names are dropped because GetSectionNames returns a single empty string for a
            // file with no sections.
            comboBoxProfile.ItemsSource = Array.FindAll(profileIni.GetSectionNames(), name => name != "");
        }

        // 선택한 프로파일 값 채우기
        private void comboBoxProfile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string section = comboBoxProfile.SelectedItem as string;
            if (section == null) return;
            // Keys are the Profile property names taken through nameof, so they match what SaveAs
            // writes; a missing key reads back as an empty string.
            textBoxMiner.Text = (string)profileIni.GetEntryValue(section, nameof(Profile.Miner));
            textBoxBatch.Text = (string)profileIni.GetEntryValue(section, nameof(Profile.Batch));
            textBoxPowerLimit.Text = (string)profileIni.GetEntryValue(section, nameof(Profile.PowerLimit));
            textBoxFanSpeed.Text = (string)profileIni.GetEntryValue(section, nameof(Profile.FanSpeed));
            textBoxCoreColck.Text = (string)profileIni.GetEntryValue(section, nameof(Profile.CoreColck));
            textBoxMemoryClock.Text = (string)profileIni.GetEntryValue(section, nameof(Profile.MemoryClock));
        }

        // Save As Btn
        private void buttonSaveAs_Click(object sender, RoutedEventArgs e)
        {
            new NewProfileNameWindow { Owner = this }.ShowDialog();
        }

        // 현재 값을 새 이름의 프로파일로 저장
        public void SaveAs(string profileName)
        {
            Profile profile = new Profile
            {
                ProfileName = profileName,
                Miner = textBoxMiner.Text,
                Batch = textBoxBatch.Text,
                PowerLimit = textBoxPowerLimit.Text,
                FanSpeed = textBoxFanSpeed.Text,
                CoreColck = textBoxCoreColck.Text,
                MemoryClock = textBoxMemoryClock.Text
            };
            // Saving under an existing name overwrites that section's keys instead of adding
            // duplicates.
            profileIni.SetValue(profile.ProfileName, nameof(Profile.Miner), profile.Miner);
            profileIni.SetValue(profile.ProfileName, nameof(Profile.Batch), profile.Batch);
            profileIni.SetValue(profile.ProfileName, nameof(Profile.PowerLimit), profile.PowerLimit);
            profileIni.SetValue(profile.ProfileName, nameof(Profile.FanSpeed), profile.FanSpeed);
            profileIni.SetValue(profile.ProfileName, nameof(Profile.CoreColck), profile.CoreColck);
            profileIni.SetValue(profile.ProfileName, nameof(Profile.MemoryClock), profile.MemoryClock);
            Util.Logger("Profile", "Save As " + profile.ProfileName);

            // The list must be reloaded before selecting, because SelectedItem can only match an
            // item that is already in ItemsSource.
            LoadProfileNames();
            comboBoxProfile.SelectedItem = profile.ProfileName;
        }
    }
}
