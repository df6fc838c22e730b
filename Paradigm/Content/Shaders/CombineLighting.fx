// Lights the colour map with the ambient light and the light map.
float4 AmbientColor;
float AmbientBrightness;
float Boost;
texture LightMap;

sampler ColorSampler : register(s0);
sampler LightSampler = sampler_state { Texture = <LightMap>; };

float4 PixelShaderFunction(float2 texCoord : TEXCOORD0) : COLOR0
{
    float4 color = tex2D(ColorSampler, texCoord);
    float4 light = tex2D(LightSampler, texCoord) * Boost + AmbientColor * AmbientBrightness;
    return float4(color.rgb * light.rgb, color.a);
}

technique CombineLighting
{
    pass Pass1
    {
        PixelShader = compile ps_2_0 PixelShaderFunction();
    }
}
