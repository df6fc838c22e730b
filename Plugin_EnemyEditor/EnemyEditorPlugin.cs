/*
 * Registers the enemy editor as a plugin. Each activation opens a new editor window with Show,
 * which does not block, and brings it forward.
 */
using ParadigmCommon;

namespace A_World_Apart_EnemyEditor
{
    [ParadigmPluginDescription("Provides forms to be used for the creation and editing of enemies")]
    [ParadigmPluginDisplayName("A World Apart - Enemy Editor")]
    public class EnemyEditorPlugin : IParadigmPlugin
    {

        public void ActivatePlugin()
        {
            EnemyEditorMainForm f = new EnemyEditorMainForm();
            f.Show();
            f.Activate();
        }
    }
}
