/*
 * Reads a text font description from Resources into a table of up to 256 glyph metrics. It then
 * builds a SpriteEngine over the font's material, using the atlas size from the "common" line.
 * Each string is an anchor sprite, hidden when its text is laid out, with one child sprite per
 * glyph of nonzero width, so moving, rotating, scaling, colouring or removing the anchor acts on
 * the whole string. createString lays glyphs out in rows and createRadialString around a circle;
 * both first delete the anchor's earlier children, so an anchor can be rewritten. Every method
 * after the constructor goes through m_spriteEngine.
 */
using UnityEngine;
using System.IO;

public class FontEngine {

	int m_width;
	int m_height;
	/// <summary>
	/// In atlas pixels, read from the first field after "common"; layout multiplies it by the
	/// engine's global scale times the string size.
	/// </summary>
	public float m_lineHeight;
	int m_baseLine;
	
	/// <summary>
	/// Indexed by character code; while drawing, any code of 256 or more is looked up as entry 0.
	/// </summary>
	CharacterSprite[] m_characters = new CharacterSprite[256];
	
	// FONT SPRITE ENGINE
    public SpriteEngine m_spriteEngine;
	
	// ASSET
	TextAsset m_fontProperties; // The font file.

	public FontEngine(string _fontFolder, int maxCharacters, Camera cam, int layer, bool useDynamicMeshResize) {
		
		m_fontProperties = Resources.Load(_fontFolder + "/properties") as TextAsset;
		sr = new StringReader(m_fontProperties.text);

		string line;
		while ((line = sr.ReadLine()) != null) {
			
			// Fields are separated by single spaces; on a "common" line only their position
			// counts, so "common a=32 b=26 c=256 d=256" gives line height 32, baseline 26 and an
			// atlas of 256 by 256.
			string[] splitLine = line.Split(' ');

			if (splitLine[0] == "common") {
				
				// Splitting on '=' leaves the value in d[1].
				string[] d = splitLine[1].Split("="[0]);
				m_lineHeight = System.Convert.ToInt32(d[1]);

				d = splitLine[2].Split("="[0]);
				m_baseLine = System.Convert.ToInt32(d[1]);
				
				d = splitLine[3].Split("="[0]);
				m_width = System.Convert.ToInt32(d[1]);
				
				d = splitLine[4].Split("="[0]);
				m_height = System.Convert.ToInt32(d[1]);
			} else if (splitLine[0] == "char") {
				
				string[] d = splitLine[1].Split("="[0]);
				int charId = System.Convert.ToInt32(d[1]);
				// Entries with an id of zero or less are not stored.
				if (charId > 0) {
					
					string idString;
					CharacterSprite character = new CharacterSprite();
					// On a "char" line keys are matched by name, so their order is free and
					// unknown keys are ignored.
					for (int u=1; u<splitLine.Length; u++) {
						
						d = splitLine[u].Split("="[0]);
						idString = d[0];
					
						if (idString == "x") {
							character.x = System.Convert.ToInt32(d[1]);
						} else if (idString == "y") {
							character.y = System.Convert.ToInt32(d[1]);
						} else if (idString == "width") {
							character.width = System.Convert.ToInt32(d[1]);
						} else if (idString == "height") {
							character.height = System.Convert.ToInt32(d[1]);
						} else if (idString == "xoffset") {
							character.offsetX = System.Convert.ToInt32(d[1]);
						} else if (idString == "yoffset") {
							character.offsetY = System.Convert.ToInt32(d[1]);
						} else if (idString == "xadvance") {
							character.xAdvance = System.Convert.ToInt32(d[1]);
						}
						
					}
				
					m_characters[charId] = character;
				}
			}
		}
		// The atlas width and height from the "common" line become the texture size that turns
		// pixel frames into UVs; the last argument puts the engine in 2D mode.
		m_spriteEngine = new SpriteEngine( _fontFolder + "/material", cam, layer, maxCharacters, m_width, m_height, useDynamicMeshResize, true);
		
	}

	public void setGlobalScale(float scale) {
		m_spriteEngine.setEngineGlobalScale(scale);
	}

	public void destroy() {
		m_spriteEngine.destroy();
	}
	
	public void update() {
		m_spriteEngine.update();
	}
	
	public void clear() {
		m_spriteEngine.clear();
	}
	
	public void removeStringWithAnchor(int anchorId) {
		m_spriteEngine.removeSprite(anchorId);
	}
	
	
	// DISPLAY STRING STUFF
	public int createRadialString(string _string, Vector3 pos, float size, float radius, float startAngle, int mirrors, bool flipped, FAlign align) {
		// Returns -1 without layout when the engine has no free sprite slot.
		int anchorId = m_spriteEngine.addSprite(pos.x, pos.y, pos.z, new T2DSpriteFrame(0, 0, m_width, m_height));
		if (anchorId >= 0) {
			createRadialString(anchorId, _string, size, radius, startAngle, mirrors, flipped, align);
		}
		return anchorId;
	}
	
	public void createRadialString(int anchorId, string _string, float size, float radius, float startAngle, int mirrors, bool flipped, FAlign align) {
		
		// mirrors extra copies are spaced evenly, so mirrors = 2 draws three copies 120 degrees
		// apart.
		int mirrorAmount = mirrors + 1;
		
		if (anchorId >= 0) {
			
			m_spriteEngine.removeAndDeleteAllChildrenFromSprite(anchorId);
			
			// The anchor's position is the circle's centre.
			Vector3 topLeft = m_spriteEngine.m_sprites[anchorId].globalPos;
			m_spriteEngine.setSpriteVisibility(anchorId, false, false);
			
			float mirrorAngleDif = 360f / mirrorAmount;
			float currMirrorAngle = 0;
			
			float globalScale = m_spriteEngine.m_globalScale * size;
			
			// Degrees of arc per unit of length at this radius: radius 100 gives a circumference
			// of about 628.3, so about 0.573 degrees per unit.
			float degreesForPixel = ( 360f / (Mathf.PI * radius * 2) );
			
			float stringPixelMeasure = 0;
			for (int u=0; u<_string.Length; u++) {
				int id = _string[u];
				if (id >= 256) {
					id = 0;
				}
				// The 1.2 spacing factor matches the per-glyph advance below, so the measured
				// width equals the arc actually used.
				stringPixelMeasure += m_characters[id].xAdvance * 1.2f * globalScale;
			}
			
			// CENTER keeps the full width, so the start moves back by half of it; LEFT removes the
			// shift and RIGHT doubles the width, moving back by all of it. A width of 100 at
			// radius 100 shifts the start by about 28.6 degrees when centred.
			if (align == FAlign.LEFT) {
				stringPixelMeasure = 0;
			} else if (align == FAlign.RIGHT) {
				stringPixelMeasure *= 2f;
			}
			
			
			// A flipped string runs the other way round, so its start moves forward instead.
			if (flipped) {
				startAngle += degreesForPixel * stringPixelMeasure * 0.5f;
			} else {
				startAngle -= degreesForPixel * stringPixelMeasure * 0.5f;
			}
			
			for (int i=0; i<mirrorAmount; i++) {
				
				float currAngle = startAngle + currMirrorAngle;
				
				foreach (char c in _string) {
					int id = (int)c;
					if (id >= 256) {
						id = 0;
					}
					
					float angleOffset = degreesForPixel * (m_characters[id].xAdvance * 1.2f * globalScale);
					
					// The glyph's centre, offset plus half its width, converted to degrees along
					// the arc.
					float horizontalDisplacement = degreesForPixel * ( (m_characters[id].offsetX + m_characters[id].width * 0.5f) * globalScale );
					
					// Raises or lowers the glyph centre from the circle according to its place in
					// the line; the half line height that follows is not multiplied by
					// globalScale.
					float verticalDisplacement 	 = (m_lineHeight - m_characters[id].offsetY - (m_characters[id].height * 0.5f)) * globalScale;
					verticalDisplacement -= m_lineHeight * 0.5f;
					
					if (flipped) {
						angleOffset = -angleOffset;
						horizontalDisplacement = -horizontalDisplacement;
					}
					
					// Angles count from straight above the centre, sine giving x and cosine y, so
					// growing angles go clockwise.
					float currRad = (currAngle + horizontalDisplacement) * Mathf.PI / 180.0f;
					float xa = Mathf.Sin(currRad) * (radius + verticalDisplacement);
					float ya = Mathf.Cos(currRad) * (radius + verticalDisplacement);
					
					Vector3 charPos = topLeft;
					charPos.x += xa;
					charPos.y += ya;
					
					// Zero-width glyphs get no sprite but still advance the angle.
					if (m_characters[id].width > 0) {
						
						// Flipping both axes turns the glyph image upside down for text on the
						// other side of the circle.
						T2DSpriteFrame frame = new T2DSpriteFrame(m_characters[id].x, m_characters[id].y, m_characters[id].width, m_characters[id].height, flipped, flipped);
						int charSprite = m_spriteEngine.addSprite(charPos.x, charPos.y, charPos.z, frame);
						if (charSprite >= 0) {
							m_spriteEngine.addChildToSprite(anchorId, charSprite, true, true, true, true);
							// The negated angle at the glyph's midpoint keeps it along the
							// circle's tangent.
							m_spriteEngine.setSpriteRotation(charSprite, new Vector3(0, 0, -(currAngle + angleOffset * 0.5f) ));
							m_spriteEngine.setSpriteScale(charSprite, size);
						}
					}
					
					currAngle += angleOffset;
					
				}
				
				currMirrorAngle += mirrorAngleDif;
				
			}
			
		}
		
	}
	
	public int createString(string _string, Vector3 pos, float size, FAlign xAlign, FAlign yAlign) {
		int anchorId = m_spriteEngine.addSprite(pos.x, pos.y, pos.z, new T2DSpriteFrame(0, 0, m_width, m_height));
		if (anchorId >= 0) {
			createString(anchorId, _string, size, xAlign, yAlign, FontColor.Silver);
		}
		return anchorId;
	}
	
	public int createString(string _string, Vector3 pos, float size, FAlign xAlign, FAlign yAlign, FontColor fontColor) {
		int anchorId = m_spriteEngine.addSprite(pos.x, pos.y, pos.z, new T2DSpriteFrame(0, 0, m_width, m_height));
		if (anchorId >= 0) {
			createString(anchorId, _string, size, xAlign, yAlign, fontColor);
		}
		return anchorId;
	}

	public void createString(int anchorId, string _string, float size, FAlign xAlign, FAlign yAlign) {
		createString(anchorId, _string, size, xAlign, yAlign, FontColor.Silver);
	}
	
	public void createString(int anchorId, string _string, float size, FAlign xAlign, FAlign yAlign, FontColor fontColor) {
		if (anchorId >= 0) {
			
			m_spriteEngine.removeAndDeleteAllChildrenFromSprite(anchorId);

			Vector3 topLeft = m_spriteEngine.m_sprites[anchorId].globalPos;
			m_spriteEngine.setSpriteVisibility(anchorId, false, false);
			
			float globalScale = m_spriteEngine.m_globalScale * size;

			// Each row split on '\n' is measured and aligned on its own.
			string[] strings = _string.Split('\n');

			// Colours are copies of the glyph set lower in the atlas: Gold adds 288 to each
			// frame's y, Epic 576.
			int colorOffset = 0;
			switch (fontColor) {
				case FontColor.Silver:
					colorOffset = 0;
					break;
				case FontColor.Gold:
					colorOffset = 288;
					break;
				case FontColor.Epic:
					colorOffset = 576;
					break;
				default:
					break;
			}
			// Rows start half a line below the anchor. With three rows, a line height of 32 and
			// scale 1, CENTER raises the start by 48, leaving the first row 32 above the anchor.
			topLeft.y -= m_lineHeight * 0.5f * globalScale;
			int stringAmount = strings.GetLength(0);
			float stringAmountHeight = stringAmount * m_lineHeight * globalScale;
			
			if (yAlign == FAlign.CENTER) {
				topLeft.y += stringAmountHeight * 0.5f;
			} else if (yAlign == FAlign.BOTTOM) {
				topLeft.y += stringAmountHeight;
			}
			
			foreach(string s in strings) {
				
				float pixelMeasure = 0;

				float lineScaleFactor = 1f;

				pixelMeasure = 0;
				for (int u=0; u<s.Length; u++) {
					int id = (int)s[u];
					if (id >= 256) {
						id = 0;
					}
					// Unlike the radial layout, no 1.2 spacing factor is applied.
					pixelMeasure += m_characters[id].xAdvance * globalScale * lineScaleFactor;
				}
								
				float offset = 0;
				
				if (xAlign == FAlign.LEFT) {
					offset = 0;
				} else if (xAlign == FAlign.RIGHT) {
					offset = -pixelMeasure;
				} else if (xAlign == FAlign.CENTER) {
					offset = -pixelMeasure * 0.5f;
				}

				Vector3 charPos = topLeft;
				charPos.x += offset;

				foreach (char c in s) {
					int id = (int)c;
					if (id >= 256) {
						id = 0;
					}
					
					// A copy, so per-glyph offsets don't carry into the pen position.
					Vector3 charPosCopy = charPos;
					charPosCopy.x += (m_characters[id].offsetX + m_characters[id].width * 0.5f) * globalScale;
					// Puts the glyph centre at its place below the line top, then shifts the row
					// down by the baseline.
					charPosCopy.y += (m_lineHeight - m_characters[id].offsetY - (m_characters[id].height * 0.5f)) * globalScale;
					charPosCopy.y -= m_baseLine * globalScale;

					if (m_characters[id].width > 0) {
						
						T2DSpriteFrame frame = new T2DSpriteFrame( m_characters[id].x, m_characters[id].y + colorOffset, m_characters[id].width, m_characters[id].height );
						int charSprite = m_spriteEngine.addSprite(charPosCopy.x, charPosCopy.y, charPosCopy.z, frame );
						if (charSprite >= 0) {
							m_spriteEngine.setSpriteScale(charSprite, size);
							m_spriteEngine.addChildToSprite(anchorId, charSprite, true, true, true, true);
						}
					}
					
					charPos.x += m_characters[id].xAdvance * globalScale * lineScaleFactor;
				}
				
				
				topLeft.y -= m_lineHeight * globalScale;
			}
			
		}

	}
	
	/// <summary>
	/// Returns the entity id; a negative id leaves the engine untouched.
	/// </summary>
	public int createEntityFromEngineAndClear(FEntityEngine entityEngine, Vector3 position) {
		int entityId = entityEngine.addEntity(position, false);
		if (entityId >= 0) {
			
			// Flushes pending changes so the clone shows the present layout.
			m_spriteEngine.update();
			
			GameObject gameObject = m_spriteEngine.cloneAsGameObject();
			
			Mesh mesh = new Mesh();
			MeshFilter meshFilter = gameObject.GetComponent(typeof (MeshFilter)) as MeshFilter;
			
			// The clone's MeshFilter gets a new Mesh built from its vertex, colour, uv and
			// triangle arrays.
			mesh.vertices = meshFilter.mesh.vertices;
			mesh.colors = meshFilter.mesh.colors;
			mesh.uv = meshFilter.mesh.uv;
			mesh.triangles = meshFilter.mesh.triangles;
			meshFilter.mesh = mesh;
			
			entityEngine.createEntityGameObject(entityId, gameObject, 1f, "FontEngineClone");
			Object.Destroy(gameObject);
			
			// Everything drawn so far now lives in the entity, so the engine is emptied.
			clear();
			
		}
		return entityId;
	}
	
	/// <summary>
	/// The child rotation turns the glyph offsets around the anchor; the anchor's own rotation is
	/// turned along with it.
	/// </summary>
	public void setStringOrientation(int anchorId, float angle) {
		Vector3 angleAsVec3 = new Vector3(0, 0, angle);
		m_spriteEngine.setSpriteChildRotation(anchorId, angleAsVec3);
		m_spriteEngine.setSpriteRotation(anchorId, angleAsVec3);
	}
	
	public void rotateString(int anchorId, float angle) {
		float tempAngle;
		// In 2D mode the stored angle is used, otherwise the z Euler angle of the rotation; 30
		// plus 15 gives 45.
		if (m_spriteEngine.m_2dMode) {
			tempAngle = m_spriteEngine.m_sprites[anchorId].angle + angle;
		} else {
			tempAngle = m_spriteEngine.m_sprites[anchorId].rotation.eulerAngles.z + angle;
		}
		setStringOrientation(anchorId, tempAngle);
	}
	
	public void setStringScale(int anchorId, float scale) {
		m_spriteEngine.setSpriteChildScale(anchorId, scale);
		m_spriteEngine.setSpriteScale(anchorId, scale);
	}

	/// <summary>
	/// Only the anchor is set; the glyphs were attached with colour and alpha inheritance, so they
	/// pick it up when the mesh is next built.
	/// </summary>
	public void setStringColor(int anchorId, Color color) {
		m_spriteEngine.setSpriteColor(anchorId, color, false);
	}
	
	public void setStringAlpha(int anchorId, float alpha) {
		m_spriteEngine.setSpriteAlpha(anchorId, alpha);
	}
	
	
	/// <summary>
	/// Holds the reader of the font text; used only by the constructor.
	/// </summary>
	StringReader sr;
	
}
