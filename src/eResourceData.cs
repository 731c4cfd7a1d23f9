//--------------------------------------------------

public enum eResourceFontID
{
  Font_BMJUA_ttf = 0,
  Font_Thrylos,
  Font_editundo,
  /// <summary>
  /// MAX is 3 here and in eResourceTextureID below, since each enum counts three ids.
  /// </summary>
  MAX
}
//--------------------------------------------------

public enum eResourceTextureID
{
  Tex_Critical = 0,
  Tex_Emergency,
  Tex_Point,
  MAX
}
