#region Using Statements
using System;
using System.IO;
using System.Windows.Forms;
using ParadigmCommon;
#endregion

namespace A_World_Apart_EnemyEditor
{
    /// <summary>
    /// Lists the enemies kept as XML files in the Enemies folder and creates, edits, saves and deletes them.
    /// </summary>
    public partial class EnemyEditorMainForm : Form
    {
        #region Fields
        private string enemiesDirectory = FileHelper.GetAssemblyDirectory() + "/Enemies";
        /// <summary>
        /// Name of the file the shown enemy was loaded from, null for a new enemy.
        /// </summary>
        private string loadedName;
        #endregion

        #region Constructors
        public EnemyEditorMainForm()
        {
            InitializeComponent();
            enemyTypeCombo.DataSource = Enum.GetValues(typeof(EnemyTypes));
            Directory.CreateDirectory(enemiesDirectory);
            UpdateList();
        }
        #endregion

        #region Private Methods
        private string EnemyFile(string name)
        {
            return enemiesDirectory + "/" + name + ".xml";
        }

        private void UpdateList()
        {
            enemiesList.Items.Clear();
            foreach (string file in Directory.GetFiles(enemiesDirectory, "*.xml"))
                enemiesList.Items.Add(Path.GetFileNameWithoutExtension(file));
        }

        private void ShowEnemy(EnemyInfo info)
        {
            nameText.Text = info.Name;
            enemyTypeCombo.SelectedItem = info.EnemyType;
            levelNumeric.Value = info.Level;
            hitPointsNumeric.Value = info.HitPoints;
            magicPointsNumeric.Value = info.MagicPoints;
            attackPowerNumeric.Value = info.AttackPower;
            defenseNumeric.Value = info.Defense;
            hitPercentNumeric.Value = info.HitPercent;
            evadePercentNumeric.Value = info.EvadePercent;
            intelligenceNumeric.Value = info.Intelligence;
            resistanceNumeric.Value = info.Resistance;
            speedNumeric.Value = info.Speed;
            idleAnimationText.Text = info.IdleAnimation;
            idleFramesNumeric.Value = info.IdleFrames;
            meleeAnimationText.Text = info.MeleeAnimation;
            meleeFramesNumeric.Value = info.MeleeFrames;
            spellCastingAnimationText.Text = info.SpellCastingAnimation;
            spellCastingFramesNumeric.Value = info.SpellCastingFrames;
            spellCompleteAnimationText.Text = info.SpellCompleteAnimation;
            spellCompleteFramesNumeric.Value = info.SpellCompleteFrames;
            deathAnimationText.Text = info.DeathAnimation;
            deathFramesNumeric.Value = info.DeathFrames;
        }

        private EnemyInfo ReadEnemy()
        {
            EnemyInfo info = new EnemyInfo();
            info.Name = nameText.Text;
            info.EnemyType = (EnemyTypes)enemyTypeCombo.SelectedItem;
            info.Level = (int)levelNumeric.Value;
            info.HitPoints = (int)hitPointsNumeric.Value;
            info.MagicPoints = (int)magicPointsNumeric.Value;
            info.AttackPower = (int)attackPowerNumeric.Value;
            info.Defense = (int)defenseNumeric.Value;
            info.HitPercent = (int)hitPercentNumeric.Value;
            info.EvadePercent = (int)evadePercentNumeric.Value;
            info.Intelligence = (int)intelligenceNumeric.Value;
            info.Resistance = (int)resistanceNumeric.Value;
            info.Speed = (int)speedNumeric.Value;
            info.IdleAnimation = idleAnimationText.Text;
            info.IdleFrames = (int)idleFramesNumeric.Value;
            info.MeleeAnimation = meleeAnimationText.Text;
            info.MeleeFrames = (int)meleeFramesNumeric.Value;
            info.SpellCastingAnimation = spellCastingAnimationText.Text;
            info.SpellCastingFrames = (int)spellCastingFramesNumeric.Value;
            info.SpellCompleteAnimation = spellCompleteAnimationText.Text;
            info.SpellCompleteFrames = (int)spellCompleteFramesNumeric.Value;
            info.DeathAnimation = deathAnimationText.Text;
            info.DeathFrames = (int)deathFramesNumeric.Value;
            return info;
        }

        private void enemiesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (enemiesList.SelectedIndex < 0)
                return;

            loadedName = (string)enemiesList.SelectedItem;
            ShowEnemy(FileHelper.DeserializeXMLObject(EnemyFile(loadedName), new EnemyInfo()));
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            enemiesList.ClearSelected();
            loadedName = null;
            ShowEnemy(new EnemyInfo());
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            ValidateChildren();
            EnemyInfo info = ReadEnemy();
            if (info.Name == "")
            {
                MessageBox.Show("The enemy needs a name: it is saved as <Name>.xml.", "Enemy Editor",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FileHelper.SerializeXMLObject<EnemyInfo>(info, EnemyFile(info.Name));
            // Renamed: the enemy now lives in the file of its new name only
            if (loadedName != null && loadedName != info.Name)
                File.Delete(EnemyFile(loadedName));

            UpdateList();
            enemiesList.SelectedItem = info.Name;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (enemiesList.SelectedIndex < 0)
                return;

            File.Delete(EnemyFile((string)enemiesList.SelectedItem));
            UpdateList();
            newButton_Click(sender, e);
        }
        #endregion
    }
}
