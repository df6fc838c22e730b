// Lights one point light per pixel from the normal and depth maps.
float ScreenWidth;
float ScreenHeight;
float3 LightPosition;
float4 LightColor;
float Brightness;
float Radius;
bool AttenuateLight;
texture NormalMap;
texture DepthMap;

sampler NormalSampler = sampler_state { Texture = <NormalMap>; };
sampler DepthSampler = sampler_state { Texture = <DepthMap>; };

float4 PixelShaderFunction(float2 texCoord : TEXCOORD0) : COLOR0
{
    float3 normal = normalize(tex2D(NormalSampler, texCoord).rgb * 2 - 1);
    float depth = tex2D(DepthSampler, texCoord).r;
    float3 pixel = float3(texCoord.x * ScreenWidth, texCoord.y * ScreenHeight, depth);
    float3 toLight = LightPosition - pixel;
    float attenuation = AttenuateLight ? saturate(1 - length(toLight) / Radius) : 1;
    return LightColor * Brightness * attenuation * saturate(dot(normal, normalize(toLight)));
}

technique DeferredLighting
{
    pass Pass1
    {
        PixelShader = compile ps_2_0 PixelShaderFunction();
    }
}
