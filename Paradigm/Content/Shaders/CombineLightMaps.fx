// Adds a new light map to the light map drawn.
texture NewLightMap;

sampler CurrentSampler : register(s0);
sampler NewLightSampler = sampler_state { Texture = <NewLightMap>; };

float4 PixelShaderFunction(float2 texCoord : TEXCOORD0) : COLOR0
{
    return tex2D(CurrentSampler, texCoord) + tex2D(NewLightSampler, texCoord);
}

technique CombineLightMaps
{
    pass Pass1
    {
        PixelShader = compile ps_2_0 PixelShaderFunction();
    }
}
