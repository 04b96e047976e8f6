import re, sqlite3
import requests

PAGE = 'http://localhost:8080/donator_reg2.aspx'
DB = '/tmp/blood_bank.db'


def options(page, name):
    return re.findall(r'>([^<]*)</option>', re.search(r'name="Wizard1\$%s".*?</select>' % name, page, re.S)[0])


def post(page, target='', **values):
    data = dict(re.findall(r'<input type="hidden" name="([^"]*)" id="[^"]*" value="([^"]*)"', page))
    data['__EVENTTARGET'] = target and 'Wizard1$' + target
    data.update({'Wizard1$' + name: value for name, value in dict({'gender': 'rdmale'}, **values).items()})
    return requests.post(PAGE, data=data, allow_redirects=False)


def test_first_view_lists_countries_and_india_states_and_cities():
    page = requests.get(PAGE).text
    assert options(page, 'drp_cun')[98] == 'India' and len(options(page, 'drp_cun')) == 99
    assert '<option selected="selected" value="India">' in page
    assert options(page, 'drp_state') == ['Select State', 'Maharashtra', 'Karnataka']
    assert options(page, 'drp_city') == ['Select City', 'Mumbai', 'Pune', 'Bengaluru', 'Mysuru']


def test_picking_a_country_reloads_states_or_districts_and_cities():
    bhutan = post(requests.get(PAGE).text, 'drp_cun', drp_cun='Bhutan').text
    assert options(bhutan, 'drp_state') == ['No State']
    assert options(bhutan, 'drp_district') == ['Select district', 'Thimphu', 'Chukha']
    assert options(bhutan, 'drp_city') == ['Select City', 'Thimphu', 'Phuentsholing']
    australia = post(bhutan, 'drp_cun', drp_cun='Australia').text
    assert options(australia, 'drp_state') == ['Select State', 'Victoria']
    victoria = post(australia, 'drp_state', drp_cun='Australia', drp_state='3').text
    assert options(victoria, 'drp_district') == ['Select district', 'Melbourne']


def test_picking_a_state_reloads_its_districts_and_cities():
    page = post(requests.get(PAGE).text, 'drp_state', drp_state='2').text
    assert options(page, 'drp_district') == ['Select district', 'Bengaluru Urban', 'Mysuru']
    assert options(page, 'drp_city') == ['Select City', 'Bengaluru', 'Mysuru']


def register(weight):
    page = post(requests.get(PAGE).text, 'drp_state', drp_state='1').text
    return post(page, txt_nm='Asha Rao', txt_add='12 MG Road', txt_ph='9820012345', drp_district='2', drp_city='2',
                drpbgroup='O+', gender='rdfe', txt_email='asha@example.com', txt_age='30', txt_pass='secret',
                txt_disease='none', txt_wight=weight, txt_ldate='2026-01-15', **{'imgsubmit.x': 4, 'imgsubmit.y': 4}).text


def donors():
    with sqlite3.connect(DB) as db:
        return db.execute('select * from tblDonor').fetchall()


def test_registration_saves_the_donor_and_shows_the_id():
    page = register('62')
    donor = re.search(r'Your id : <font color=blue>(D\d{18})</font>', page)[1]
    assert donor not in register('62')
    assert 'txt_nm' not in page
    assert (donor, 'Asha Rao', '12 MG Road', '9820012345', 'India', 'Maharashtra', 'Pune', 'Pune', 'O+',
            'asha@example.com', '30', 'secret', 'Female', 'none', 62, '2026-01-15') in donors()


def test_registration_error_shows_its_message_and_keeps_the_form():
    before = donors()
    page = register('heavy')
    assert 'Failed to convert parameter value from a String to a Int32.' in page and 'txt_nm' in page
    assert donors() == before


def test_back_goes_home():
    answer = post(requests.get(PAGE).text, **{'imgback.x': 1, 'imgback.y': 1})
    assert answer.headers['Location'] == '/Home.aspx'
    assert 'donator_reg2.aspx' in requests.get('http://localhost:8080/Home.aspx').text
