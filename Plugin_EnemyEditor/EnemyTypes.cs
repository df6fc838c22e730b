/*
 * Ranks an enemy can have, offered in the editor's type list.
 */
namespace A_World_Apart_EnemyEditor
{
    public enum EnemyTypes
    {
        Normal,
        Elite,
        Boss
    }
}
