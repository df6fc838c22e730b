/*
 * Settings for one point light, read by DeferredRenderer on each Draw. Position, color,
 * brightness, radius and the AttenuateCone flag go to the lighting shader, and a nonzero Flicker
 * makes the brightness vary randomly. The copy constructor copies every property into a new,
 * separate light.
 */
using Microsoft.Xna.Framework;

namespace ParadigmEngine.DeferredRenderer {
	public class PointLight
	{
		public int ID { get; set; }
		
		public Vector3 Position { get; set; }
		
		public Vector4 Color { get; set; }
		
		public float Brightness { get; set; }
		
		public bool AttenuateCone { get; set; }
		
		public float Radius { get; set; }
		
		public float Flicker { get; set; }
		
		public PointLight() { }
		
		public PointLight(int id, Vector3 position, Vector4 color, float brightness, bool attenuateCone, float radius, float flicker)
		{
			ID = id;
			Position = position;
			Color = color;
			Brightness = brightness;
			AttenuateCone = attenuateCone;
			Radius = radius;
			Flicker = flicker;
		}
		
		public PointLight(PointLight pointLight)
		{
			ID = pointLight.ID;
			Position = pointLight.Position;
			Color = pointLight.Color;
			Brightness = pointLight.Brightness;
			AttenuateCone = pointLight.AttenuateCone;
			Radius = pointLight.Radius;
			Flicker = pointLight.Flicker;
		}
	}
}
