/*
 * Spawns particles into a ParticleManager at its world position, according to a MapParticleDesc.
 * CreateParticles adds at most one particle per call. Only a Type of "Fire" produces one, and any
 * other type adds nothing.
 */
using Microsoft.Xna.Framework;

namespace ParadigmEngine.ParticleSystem
{
    public class ParticleEmitter
    {
        ParticleManager particleManager;
        Vector2 worldPosition;
        Vector2 tilePosition;
        MapParticleDesc particleDesc;
        string resourcePath;

        public Vector2 WorldPosition
        {
            get { return worldPosition; }
            set { worldPosition = value; }
        }
        public Vector2 TilePosition
        {
            get { return tilePosition; }
            set { tilePosition = value; }
        }
        public MapParticleDesc ParticleDesc
        {
            get { return particleDesc; }
            set { particleDesc = value; }
        }
        public string ResourcePath
        {
            get { return resourcePath; }
            set { resourcePath = value; }
        }

        /// <summary>
        /// particleManager stays null here, so CreateParticles with a "Fire" description would
        /// throw NullReferenceException.
        /// </summary>
        public ParticleEmitter()
        {
        }

        public ParticleEmitter(ParticleManager particleManager, Vector2 position, MapParticleDesc particleDesc)
        {
            this.particleManager = particleManager;
            this.worldPosition = position;
            this.particleDesc = particleDesc;
        }

        /// <summary>
        /// Replaces the description, so later CreateParticles calls use its ranges.
        /// </summary>
        public void Update(MapParticleDesc particleDesc)
        {
            this.particleDesc = particleDesc;
        }

        public void CreateParticles()
        {
            switch (particleDesc.Type)
            {
                case "Fire":
                    // Velocity is drawn uniformly from the TrajectoryMin to TrajectoryMax box and
                    // scale from SizeRange.X to SizeRange.Y. The icon is 0 to 3, because
                    // GetRandomInt excludes its upper bound.
                    particleManager.AddParticle(
                        new Fire(
                            worldPosition,
                            Rand.GetRandomVector2(
                                particleDesc.TrajectoryMin.X,
                                particleDesc.TrajectoryMax.X,
                                particleDesc.TrajectoryMin.Y,
                                particleDesc.TrajectoryMax.Y),
                            Rand.GetRandomFloat(
                                particleDesc.SizeRange.X,
                                particleDesc.SizeRange.Y),
                            Rand.GetRandomInt(0, 4)
                            )
                        );
                    break;
            }
        }

        /// <summary>
        /// The copy uses the same manager and description but starts at Vector2.Zero; TilePosition
        /// and ResourcePath are not carried over.
        /// </summary>
        public ParticleEmitter Clone()
        {
            return new ParticleEmitter(particleManager, Vector2.Zero, particleDesc);
        }
        
    }
}
