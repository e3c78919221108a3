#!/usr/bin/env python3
"""Makes Resources/Resource.designer.cs from the app's resources, through Debian's aapt (R.java),
in the form of the Xamarin designer files. Run it whenever a resource changes:
    python3 gerar_resource.py
Needs: apt-get install aapt android-framework-res"""
import os, re, shutil, subprocess, tempfile

AQUI = os.path.dirname(os.path.abspath(__file__))
CLASSES = {'anim': 'Animation', 'array': 'Array', 'attr': 'Attribute', 'bool': 'Boolean', 'color': 'Color',
           'dimen': 'Dimension', 'drawable': 'Drawable', 'id': 'Id', 'integer': 'Integer', 'layout': 'Layout',
           'menu': 'Menu', 'mipmap': 'Mipmap', 'raw': 'Raw', 'string': 'String', 'style': 'Style', 'styleable': 'Styleable',
           'xml': 'Xml'}
# The libraries whose Resource class gets the app's ids at start, as Xamarin's designer does.
BIBLIOTECAS = {'Xamarin.RangeSlider': os.path.join(AQUI, '../002_XamarinRangeSlider/src/Resource.designer.cs')}

# aapt takes lower-case file names only: it gets a copy so named, and the designer keeps the
# names of the files as the app writes them, as Xamarin does.
nomes = {}
with tempfile.TemporaryDirectory() as pasta:
    copia = os.path.join(pasta, 'res')
    for raiz, _, arquivos in os.walk(os.path.join(AQUI, 'Resources')):
        for arquivo in arquivos:
            if arquivo.endswith('.cs'):
                continue
            destino = os.path.join(copia, os.path.relpath(raiz, os.path.join(AQUI, 'Resources')))
            os.makedirs(destino, exist_ok=True)
            shutil.copy(os.path.join(raiz, arquivo), os.path.join(destino, arquivo.lower()))
            nomes[os.path.splitext(arquivo)[0].lower()] = os.path.splitext(arquivo)[0]
    subprocess.run(['aapt', 'package', '-m', '-J', pasta, '-M', os.path.join(AQUI, 'Properties/AndroidManifest.xml'),
                    '-S', copia, '-I', '/usr/share/android-framework-res/framework-res.apk'], check=True)
    r_java = open(os.path.join(pasta, 'com/telbedex/tellato/R.java')).read()

linhas = ['#pragma warning disable 1591', '',
          '[assembly: global::Android.Runtime.ResourceDesignerAttribute("Telbedex.Tellato.Droid.Resource", IsApplication=true)]', '',
          'namespace Telbedex.Tellato.Droid', '{', '',
          '\t[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]',
          '\tpublic partial class Resource', '\t{', '',
          '\t\tstatic Resource()', '\t\t{', '\t\t\tglobal::Android.Runtime.ResourceIdManager.UpdateIdValues();', '\t\t}']
do_app = set()
classes = []
for tipo, corpo in re.findall(r'public static final class (\w+) \{(.*?)\n    \}', r_java, re.S):
    if tipo not in CLASSES:
        continue
    classes.append((tipo, corpo))
    do_app |= {(CLASSES[tipo], n) for n in re.findall(r'public static final int(?:\[\])? (\w+)\s*=', corpo)}
linhas += ['', '\t\tpublic static void UpdateIdValues()', '\t\t{']
for biblioteca, designer in BIBLIOTECAS.items():
    for classe, corpo in re.findall(r'public partial class (\w+) \{(.*?)\n\t\t\}', open(designer).read(), re.S):
        for nome in sorted(set(re.findall(r'public static int(?:\[\])? (\w+) =', corpo)) & {n for c, n in do_app if c == classe}):
            linhas.append(f'\t\t\tglobal::{biblioteca}.Resource.{classe}.{nome} = global::Telbedex.Tellato.Droid.Resource.{classe}.{nome};')
linhas += ['\t\t}']
for tipo, corpo in classes:
    linhas += ['', f'\t\tpublic partial class {CLASSES[tipo]}', '\t\t{']
    for nome, valores in re.findall(r'public static final int\[\] (\w+) = \{(.*?)\};', corpo, re.S):
        numeros = ', '.join(str(int(v, 16)) for v in re.findall(r'0x[0-9a-f]+', valores))
        linhas += ['', f'\t\t\tpublic static int[] {nome} = new int[] {{ {numeros} }};']
    for nome, valor in re.findall(r'public static final int (\w+) = (\d+);', corpo):
        linhas += ['', f'\t\t\t// aapt resource value: {valor}', f'\t\t\tpublic const int {nome} = {valor};']
    por_arquivo = tipo in ('anim', 'drawable', 'layout', 'menu', 'mipmap')
    for nome, valor in sorted((nomes.get(n, n) if por_arquivo else n, v) for n, v in re.findall(r'public static final int (\w+)=(0x[0-9a-f]+);', corpo)):
        linhas += ['', f'\t\t\t// aapt resource value: {valor}', f'\t\t\tpublic const int {nome} = {int(valor, 16)};']
    linhas += ['', f'\t\t\tprivate {CLASSES[tipo]}()', '\t\t\t{', '\t\t\t}', '\t\t}']
linhas += ['\t}', '}', '#pragma warning restore 1591', '']
open(os.path.join(AQUI, 'Resources/Resource.designer.cs'), 'w').write('\n'.join(linhas))
