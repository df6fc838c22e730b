/*
 * Holds one enemy's editable data as plain read-write properties: a name and type, combat stats,
 * and five animations, each paired with a frame count. No setter validates or converts its value,
 * so null strings and negative or out-of-range numbers are stored exactly as given. Any range
 * rules are left to the code that fills or reads the object.
 */
namespace A_World_Apart_EnemyEditor
{
    public class EnemyInfo
    {
        /// <summary>
        /// Starts as null until it is set, because the class declares no constructor and no default
        /// values.
        /// </summary>
        string name;
        public string Name { get { return name; } set { name = value; } }

        EnemyTypes enemyType;
        public EnemyTypes EnemyType { get { return enemyType; } set { enemyType = value; } }

        int level;
        public int Level { get { return level; } set { level = value; } }

        int hitPoints;
        public int HitPoints { get { return hitPoints; } set { hitPoints = value; } }

        int magicPoints;
        public int MagicPoints { get { return magicPoints; } set { magicPoints = value; } }

        int attackPower;
        public int AttackPower { get { return attackPower; } set { attackPower = value; } }

        int defense;
        public int Defense { get { return defense; } set { defense = value; } }

        /// <summary>
        /// Named as a percentage but stored as a plain int with no 0 to 100 limit, so a value such
        /// as 150 is kept unchanged.
        /// </summary>
        int hitPercent;
        public int HitPercent { get { return hitPercent; } set { hitPercent = value; } }

        int evadePercent;
        public int EvadePercent { get { return evadePercent; } set { evadePercent = value; } }

        int intelligence;
        public int Intelligence { get { return intelligence; } set { intelligence = value; } }

        int resistance;
        public int Resistance { get { return resistance; } set { resistance = value; } }

        int speed;
        public int Speed { get { return speed; } set { speed = value; } }

        /// <summary>
        /// Each animation string is followed by its own frame count. The two are set separately, so
        /// nothing keeps a count in step with the animation it names.
        /// </summary>
        string idleAnimation;
        public string IdleAnimation { get { return idleAnimation; } set { idleAnimation = value; } }

        int idleFrames;
        public int IdleFrames { get { return idleFrames; } set { idleFrames = value; } }

        string meleeAnimation;
        public string MeleeAnimation { get { return meleeAnimation; } set { meleeAnimation = value; } }

        int meleeFrames;
        public int MeleeFrames { get { return meleeFrames; } set { meleeFrames = value; } }

        string spellCastingAnimation;
        public string SpellCastingAnimation { get { return spellCastingAnimation; } set { spellCastingAnimation = value; } }

        int spellCastingFrames;
        public int SpellCastingFrames { get { return spellCastingFrames; } set { spellCastingFrames = value; } }

        string spellCompleteAnimation;
        public string SpellCompleteAnimation { get { return spellCompleteAnimation; } set { spellCompleteAnimation = value; } }

        int spellCompleteFrames;
        public int SpellCompleteFrames { get { return spellCompleteFrames; } set { spellCompleteFrames = value; } }

        /// <summary>
        /// Like the other animations, this stays null and its frame count stays 0 until set.
        /// </summary>
        string deathAnimation;
        public string DeathAnimation { get { return deathAnimation; } set { deathAnimation = value; } }

        int deathFrames;
        public int DeathFrames { get { return deathFrames; } set { deathFrames = value; } }

    }
}
